/*
 * Escape or a click both ask the current Android activity to run its removeAdvertisement method,
 * then quit the application.
 */
using UnityEngine;

public class Exit_MainMenu : MonoBehaviour {
	
	void Update(){
		if(Input.GetKeyUp(KeyCode.Escape)){
			// The activity is looked up fresh on each press through UnityPlayer's static
			// currentActivity field.
			AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
			activity.Call("removeAdvertisement");
		
			//Quit the game
			Application.Quit();
		}
	}
	
	void OnClick(){
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		activity.Call("removeAdvertisement");
		
		//Quit the game
		Application.Quit();
	}
	
}
