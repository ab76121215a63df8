/*
 * Turns its object toward the main camera once at start, then destroys it after eight seconds.
 */
using UnityEngine;

public class HoleController : MonoBehaviour {
	
	private float lifeTime = 8.0f;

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
