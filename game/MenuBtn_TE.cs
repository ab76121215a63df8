/*
 * On click, calls killCamera on the Background object's Backgrou, then loads scene 0.
 */
using UnityEngine;

public class MenuBtn_TE : MonoBehaviour {
	
	void OnClick(){
		GameObject.Find ("Background").GetComponent<Backgrou>().killCamera();
		Application.LoadLevel (0);
	}
}
