using UnityEngine;

public class HandPlay : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Restarts the clip request every frame.
		animation.Play ("TriggerPullRight");
	}
}
