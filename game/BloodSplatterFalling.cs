/*
 * Falls at a steady 9.8 units per second while facing the origin. Once at or below 0.3 it detaches
 * from its parent, tips back 90 degrees, snaps to ground level, and is destroyed four seconds
 * later.
 */
using UnityEngine;

public class BloodSplatterFalling : MonoBehaviour {
	
	private float timer = 0;
	private float delay = 4;
	private float speed = -9.8f;
	private bool waiting = false;
	
	// Use this for initialization
	void Start () {
		timer = delay;
		transform.LookAt (Vector3.zero);
		transform.Translate (transform.forward);
	}
	
	// Update is called once per frame
	void Update () {
		if (transform.position.y <= .3f){
			if (!waiting){
				waiting = true;
				transform.parent = null;
				transform.rotation = transform.rotation * Quaternion.Euler (new Vector3(-90, 0, 0));
				transform.position = new Vector3 (transform.position.x, 0, transform.position.z);
			}
			timer -= Time.deltaTime;
			//wait to die
			if (timer <= 0){
				Destroy (gameObject);
			}
		} else {
			transform.LookAt (Vector3.zero);
			transform.position += new Vector3(0, speed * Time.deltaTime, 0);
		}
	}
}
