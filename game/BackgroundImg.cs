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
			// Always uses the first listed camera, where there is one.
			if (devices.Length > 0){
				deviceName = devices[0].name;
				camfeed = new WebCamTexture (deviceName);
				if (camfeed != null){
					camfeed.Play ();
				}
			}
		}
	}
	
	// Gives the device's camera back when the object or its scene goes.
	void OnDestroy(){
		if (camfeed != null){
			camfeed.Stop ();
		}
	}
	
	private void Update(){
		if (camfeed != null && camfeed.didUpdateThisFrame){
			this.gameObject.guiTexture.texture = camfeed;
		}
	}
}
