using UnityEngine;

public class BackgroundImg : MonoBehaviour {
	
	public BackgroundImg(){}
	
	WebCamDevice[] devices;
	WebCamTexture camfeed;
	string deviceName;
	
	public void Start(){
		Application.RequestUserAuthorization(UserAuthorization.WebCam);
		// The permission request does not block, so on first run access may not be granted yet and
		// no feed starts until the next Start.
		if (Application.HasUserAuthorization(UserAuthorization.WebCam)){
			devices = WebCamTexture.devices;
			// Always uses the first listed camera.
			deviceName = devices[0].name;
			camfeed = new WebCamTexture (deviceName);
			if (camfeed != null){
				camfeed.Play ();
			}
		}
	}
	
	private void Update(){
		if (camfeed != null && camfeed.didUpdateThisFrame){
			this.gameObject.guiTexture.texture = camfeed;
		}
	}
}
