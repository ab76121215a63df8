using UnityEngine;

public class ZombieSpawn : MonoBehaviour {
	
	public GameObject zombie;
	private float timer = 0;
	private float delay = 6;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if (Globals.gameState == GameState.PLAY){
			if (Globals.gameType == GameType.TARGETS){
				// Spawns once the timer is below zero and under the global cap, then waits six
				// seconds; the counter is raised here and lowered by ZombieControl on a kill.
				if (timer < 0 && Globals.totalZombies < Globals.maxZombies){
					spawnZombie();
					timer = delay;
				} else {
					timer -= Time.deltaTime;
				}
			}
		}
	}
	
	private void spawnZombie(){
		Globals.totalZombies++;
		Instantiate (zombie, transform.position, zombie.transform.rotation);
	}
}
