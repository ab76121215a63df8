using UnityEngine;
using System.Runtime.InteropServices;

public class CameraControl2 : MonoBehaviour {
	
	//Our java interaction variables
	private AndroidJavaClass unityPlayer;
	private AndroidJavaObject activity;
	private float[] x;
	
	//dll import for direct jni communication
	[DllImport("JetsTemp", EntryPoint = "getOrientation")]
	private static extern float[] getOrientation();
	
	// Initialization to setup our interaction variables
	void Start () {
		x = new float[3];
		
		unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
	}
	
	// Update every frame
	void Update () {
		
		/*Call java method with "getOrientation" to get the values of the vector
		 * from java and store them in array x */
		x = activity.Call<float[]>("getOrientation");
		
		// Adds 90 degrees to the third sensor value to make the X angle, so a reading of 0 gives
		// 90.
		float leftRight = x[2]+90;
		
		//The setting of the cameras rotation 
		Vector3 gyroRot = new Vector3(leftRight,x[0],x[1]);
		// The Lerp fraction is clamped to 1, so while rotationSpeed is 0 the camera never turns.
		transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(gyroRot), Time.smoothDeltaTime * Globals.rotationSpeed);
		
	}
}
