using UI = UnityEngine;

/// <summary>
/// Shows the first camera's feed on this GUITexture. The back key sets UNLOADDATA, which saves the
/// stats, stops the camera and sets EXIT, and on the next frame EXIT loads the scene that matches
/// the game type.
/// </summary>
public class Backgrou  : UI.MonoBehaviour {

    private UI.WebCamDevice[] devices;
    private string deviceName = "";
    private UI.WebCamTexture camfeed;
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
				if(UI.Input.GetKeyUp(UI.KeyCode.Escape)) {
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
								case GameType.FREESHOOT : UI.Application.LoadLevel(2); break;
								case GameType.TARGETS : UI.Application.LoadLevel(7); break;
								default:     
										UI.Application.LoadLevel(3);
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
                GetComponent<UI.GUITexture>().texture = camfeed;
            }
        }
    }

    private void loadCamera() {

    // loadCamera runs only from Start, so the feed starts only if authorization is already held at
    // this check.
    UI.Application.RequestUserAuthorization(UI.UserAuthorization.WebCam);
    if(UI.Application.HasUserAuthorization(UI.UserAuthorization.WebCam)) {

        devices = UI.WebCamTexture.devices; //Reference to webCams
        if(devices.Length > 0){ //did we get more than null devices?
            deviceName = devices[0].name; //name first camera capable
            camfeed = new UI.WebCamTexture(deviceName); //means texture on camera named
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
