/*
 * While gameState is LOADDATA, counts three seconds down on this UILabel, then switches to PLAY
 * and destroys itself. On its first LOADDATA frame it also calls moveAdUp on the current Android
 * activity, once.
 */
using UnityEngine;


public class StartCountdown : MonoBehaviour {
	
	private float t=3.0f;
    private UILabel display;
    private bool adShowing;

    void Start() {

        display = gameObject.GetComponent<UILabel>();

    }



	void Update () {


		switch (Globals.gameState) {
            
            case GameState.LOADDATA:
	
            t-= Time.deltaTime;
            if(t<0.0f) {
                Globals.gameState = GameState.PLAY;
                Destroy(gameObject);
            } else {
                // RoundToInt rounds to nearest, so 2.6 shows 3 and 0.4 shows 0.
                display.text = "" + Mathf.RoundToInt(t);
            }
            if(adShowing == false) {
                adShowing = true;
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
                jo.Call("moveAdUp");
            }

			break;
						
		}

	}
	

}
