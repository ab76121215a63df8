using UnityEngine;

public class MenuBtn_TE : MonoBehaviour {
	
	void OnClick(){
		// Stops the camera feed before changing scene.
		Backgrou root = GameObject.Find ("Background").GetComponent<Backgrou>();
		root.killCamera();
		Application.LoadLevel (0);
	}
}
