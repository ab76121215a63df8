using UnityEngine;

public class Orientation_TE : MonoBehaviour {
	private GameObject target;
	
	// Use this for initialization
	void Start () {
		this.target = Camera.mainCamera.gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		// Zeroing y keeps this object level, facing the camera's heading only.
		Vector3 lookTarget = target.transform.forward * 4;
		lookTarget.y = 0;
		this.transform.LookAt (lookTarget);
	}
}
