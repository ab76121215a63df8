using UI = UnityEngine;

/// <summary>
/// Turns toward the main camera once at spawn and removes itself after 6 seconds.
/// </summary>
public class BloodController : UI.MonoBehaviour {
	
	private float lifeTime = 6.0f;

	 void Start () {

		transform.LookAt(UI.Camera.mainCamera.transform);

	}
	

	void Update () {

		lifeTime -= UI.Time.deltaTime;

		if(lifeTime < 0.0f) {
			Destroy(gameObject);
		}

	}
}
