using UnityEngine;

public class ExplosiveControl : MonoBehaviour {
	
	
	public GameObject explosion;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void destroyObject(Vector3 pos){
		// Only spawns the explosion effect; this object itself is not destroyed here.
		Instantiate (explosion, pos, explosion.transform.rotation);
	}
}
