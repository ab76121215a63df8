/*
 * Escape or a click both go back: scene 3 in target mode, otherwise scene 0.
 */
using UnityEngine;

public class Back_FSMenu : MonoBehaviour {
	
	void Update(){
		if(Input.GetKeyUp(KeyCode.Escape))
			goBack();
	}
	
	void OnClick(){
		goBack();
	}
	
	void goBack(){
		if(Globals.gameType == GameType.TARGETS)
			Application.LoadLevel(3);
		else
			Application.LoadLevel(0);
	}
	
}
