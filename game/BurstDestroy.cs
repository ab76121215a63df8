/*
 * Destroys its object once about 0.11 seconds of frame time have passed.
 */
using UnityEngine;

public class BurstDestroy : MonoBehaviour {
	
	private float lifeTime = 0.11f;

	void Start () {
		
	}
	

	void Update () {
		lifeTime -= Time.deltaTime;

		if(lifeTime < 0f) {
			Destroy(gameObject);
		}
	}
}
