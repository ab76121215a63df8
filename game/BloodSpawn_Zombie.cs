/*
 * Every quarter second, spawns the next of the first five bloodSplatter prefabs in turn as a child
 * at this object's position, so the array needs at least five entries.
 */
using UnityEngine;

public class BloodSpawn_Zombie : MonoBehaviour {
	
	public GameObject[] bloodSplatter;
	private float timer = 0;
	private int count = 0;
	private float delay = .25f;
	
	// Use this for initialization
	void Start () {
		timer = delay;
	}
	
	// Update is called once per frame
	void Update () {
		timer -= Time.deltaTime;
		if (timer <= 0){
			timer = delay;
			GameObject go = Instantiate (bloodSplatter[count], transform.position, bloodSplatter[count].transform.rotation) as GameObject;
			go.transform.parent = transform;
			count = (count + 1) % 5;
		}
	}
}
