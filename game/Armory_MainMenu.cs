/*
 * Starts free-shoot mode: records the game type globally, then loads scene 2.
 */
using UnityEngine;

public class Armory_MainMenu : MonoBehaviour {
	void OnClick(){
		Globals.gameType = GameType.FREESHOOT;
		Application.LoadLevel(2);
	}
}
