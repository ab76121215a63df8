using UnityEngine;

/// <summary>
/// Shows the first camera's feed on this GUITexture. The back key sets UNLOADDATA, which saves the
/// stats, stops the camera and sets EXIT, and on the next frame EXIT loads the scene that matches
/// the game type.
/// </summary>
public class Backgrou  : MonoBehaviour {

    private WebCamDevice[] devices;
    private string deviceName = "";
    private WebCamTexture camfeed;
    private bool killcam;
	
	 public void Start () {
		loadCamera();
	}
	

	void Update () {

		switch( Globals.gameType) {

			// TARGETSEDIT skips the state handling and shows the feed until killCamera is called.
			case GameType.TARGETSEDIT:

				if(killcam == false) {
					showfeed();
				}

			break;

			default: 
				// The back key ends the game.
				if(Input.GetKeyUp(KeyCode.Escape)) {
					Globals.gameState = GameState.UNLOADDATA;
				}
				switch(Globals.gameState) {

					case GameState.UNLOADDATA :
					Globals.statistics.saveGlobalStats();
					if(camfeed != null) {
						camfeed.Stop();
					}
					Globals.gameState = GameState.EXIT;
					break;

						case GameState.EXIT :

						    switch(Globals.gameType) {
								case GameType.FREESHOOT : Application.LoadLevel(2); break;
								case GameType.TARGETS : Application.LoadLevel(7); break;
								default:     
										Application.LoadLevel(3);
								break;
							}

							break;

					default:

						showfeed();
						break;

				}

			break;

		}
		
	}

    private void showfeed() {

        if(camfeed != null) {
            if(camfeed.didUpdateThisFrame) {
                GetComponent<GUITexture>().texture = camfeed;
            }
        }
    }

    private void loadCamera() {

    // loadCamera runs only from Start, so the feed starts only if authorization is already held at
    // this check.
    Application.RequestUserAuthorization(UserAuthorization.WebCam);
    if(Application.HasUserAuthorization(UserAuthorization.WebCam)) {

        devices = WebCamTexture.devices; //Reference to webCams
        if(devices.Length > 0){ //did we get more than null devices?
            deviceName = devices[0].name; //name first camera capable
            camfeed = new WebCamTexture(deviceName); //means texture on camera named
            if(camfeed != null) {
                camfeed.Play();
            }
        }
    }
    }

    public void killCamera() {
        killcam = true;
		if(camfeed != null) {
            camfeed.Stop();
        }
    }
}
