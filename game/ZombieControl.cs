using UnityEngine;

/// <summary>
/// Sits at the root of a zombie, three parents above the colliders tagged "Zombie" and
/// "ZombieHead" that ShootLeft and ShootRight hit.
/// </summary>
public class ZombieControl : MonoBehaviour {
	
	public int health = 10;
	private bool dead = false;
	
	// A body hit takes the chosen gun's damage.
	public void zombieHit(Vector3 point, GameObject part){
		Globals.statistics.zombie++;
		health -= Globals.damage;
		if (health <= 0){
			kill ();
		}
	}
	
	// A head shot kills at once.
	public void zombieHeadHit(Vector3 point, GameObject part){
		Globals.statistics.zombieHead++;
		kill ();
	}
	
	// Counted once, and the zombie's place is given back to ZombieSpawn.
	private void kill(){
		if (!dead){
			dead = true;
			Globals.statistics.zombieKills++;
			Globals.totalZombies--;
			Destroy (gameObject);
		}
	}
}
