using UI = UnityEngine;


public class StartCountdown : UI.MonoBehaviour {
	
	/// <summary>
	/// The countdown covers LOADDATA. It then switches to PLAY and removes itself. The label
	/// rounds, so 2.6 shows 3.
	/// </summary>
	private float t=3.0f;
    private UILabel display;
    private bool adShowing;

    void Start() {

        display = gameObject.GetComponent<UILabel>();

    }



	void Update () {


		switch (Globals.gameState) {
            
            case GameState.LOADDATA:
	
            t-= UI.Time.deltaTime;
            if(t<0.0f) {
                Globals.gameState = GameState.PLAY;
                Destroy(gameObject);
            } else {
                display.text = "" + UI.Mathf.RoundToInt(t);
            }
            if(adShowing == false) {
                adShowing = true;
                UI.AndroidJavaClass jc = new UI.AndroidJavaClass("com.unity3d.player.UnityPlayer");
                UI.AndroidJavaObject jo = jc.GetStatic<UI.AndroidJavaObject>("currentActivity");
                jo.Call("moveAdUp");
            }

			break;
						
		}

	}
	

}
