/*
 * Turns its object toward the main camera once at start, then destroys it after six seconds.
 */
using UnityEngine;

public class BloodController : MonoBehaviour {
	
	private float lifeTime = 6.0f;

	 void Start () {

		transform.LookAt(Camera.mainCamera.transform);

	}
	

	void Update () {

		lifeTime -= Time.deltaTime;

		if(lifeTime < 0.0f) {
			Destroy(gameObject);
		}

	}
}
