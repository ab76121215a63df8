/*
 * Nests the camera under two new parent objects. When the device has a gyroscope, it eases the
 * camera's local rotation toward the gyro attitude each physics step. Outside level 6 it also
 * loads the starting guns and moves the first child 5 units below the camera. Without a gyroscope
 * it tells the current Android activity once, after play begins.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour {


    private bool gyroBool;
    private Gyroscope gyro;
    private Quaternion rotFix;
    private Vector3 acceleration;
    private GameObject camParent;
    private bool sentMsg;

    public void Start() {
        initialize();
    }
    private void initialize() {

        if(Application.loadedLevel != 6) {
			GetComponent<FSInitial_FSGame>().getInitialGuns();
        }

        // The camera becomes a child of camParent, which becomes a child of the grandparent; the
        // gyro drives only the camera's local rotation, so any rotation of the parents adds on
        // top.
        camParent = new GameObject("GyroCamParent");
        camParent.transform.position = transform.position;
        transform.parent = camParent.transform;

        //Gyro stabilizer grandparent object
        GameObject grandparent = new GameObject("GyroCamGrandParent");
        grandparent.transform.position = transform.position;
        camParent.transform.parent = grandparent.transform;

        gyroBool = SystemInfo.supportsGyroscope;

        if (gyroBool)
        {
            gyro = Input.gyro;
            gyro.enabled = true;
            camParent.transform.eulerAngles = new Vector3(90f, 180f, 0f);
            // The parent's fixed 90, 180, 0 rotation and rotFix, a half turn about z, together map
            // the raw gyro attitude onto the camera's local rotation.
            rotFix = new Quaternion(0f, 0f, 1f, 0);
        }

        if(Application.loadedLevel != 6) {
            transform.parent = null;
            // The first child is placed 5 units down in the camera's local space while the camera
            // is briefly unparented.
            transform.GetChild(0).transform.localPosition = new Vector3(0,-5,0);
            transform.parent = camParent.transform;
        }
    }

    public void FixedUpdate() {

        if (gyroBool && camera.enabled)
        {
            //phone on side, landscape pointed left ( opposite of how phone is held when loaded )
            Quaternion quatMap = new Quaternion(gyro.attitude.x,gyro.attitude.y,gyro.attitude.z,gyro.attitude.w);

              // The lerp fraction is smoothDeltaTime times Globals.rotationSpeed, so a higher
              // speed follows the gyro faster; a fraction of 1 or more snaps straight to it.
              transform.localRotation = Quaternion.Lerp (transform.localRotation, quatMap * rotFix, (Time.smoothDeltaTime*Globals.rotationSpeed));
        }

        //send gyro not available message if not sent already
        if (gyroBool == false && Globals.gameState == GameState.PLAY && sentMsg == false) {
            // sentMsg limits the GyroUnavailable call to the first PLAY step.
            sentMsg = true;
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("GyroUnavailable");
        }
    }

}
