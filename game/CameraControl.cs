using UI = UnityEngine;

/// <summary>
/// Parents the camera under GyroCamParent, which sits under GyroCamGrandParent. The parent's
/// (90,180,0) rotation combined with rotFix turns the device attitude into the camera's local
/// rotation.
/// </summary>
public class CameraControl : UI.MonoBehaviour {


    private bool gyroBool;
    private UI.Gyroscope gyro;
    private UI.Quaternion rotFix;
    private UI.Vector3 acceleration;
    private UI.GameObject camParent;
    private bool sentMsg;

    public void Start() {
        initialize();
    }
    private void initialize() {

        // Level 6 skips loading the initial guns and skips moving the first child.
        if(UI.Application.loadedLevel != 6) {
			GetComponent<FSInitial_FSGame>().getInitialGuns();
        }

        camParent = new UI.GameObject("GyroCamParent");
        camParent.transform.position = transform.position;
        transform.parent = camParent.transform;

        //Gyro stabilizer grandparent object
        UI.GameObject grandparent = new UI.GameObject("GyroCamGrandParent");
        grandparent.transform.position = transform.position;
        camParent.transform.parent = grandparent.transform;

        gyroBool = UI.SystemInfo.supportsGyroscope;

        if (gyroBool)
        {
            gyro = UI.Input.gyro;
            gyro.enabled = true;
            camParent.transform.eulerAngles = new UI.Vector3(90f, 180f, 0f);
            // This quaternion is a 180 degree turn about Z.
            rotFix = new UI.Quaternion(0f, 0f, 1f, 0);
        }

        if(UI.Application.loadedLevel != 6) {
            transform.parent = null;
            transform.GetChild(0).transform.localPosition = new UI.Vector3(0,-5,0);
            transform.parent = camParent.transform;
        }
    }

    public void FixedUpdate() {

        if (gyroBool && camera.enabled)
        {
            //phone on side, landscape pointed left ( opposite of how phone is held when loaded )
            UI.Quaternion quatMap = new UI.Quaternion(gyro.attitude.x,gyro.attitude.y,gyro.attitude.z,gyro.attitude.w);

              // The lerp factor is smoothDeltaTime*rotationSpeed, e.g. 0.02*5 = 0.1, which closes
              // 10% of the gap each tick. A factor of 1 or more snaps straight to the target.
              transform.localRotation = UI.Quaternion.Lerp (transform.localRotation, quatMap * rotFix, (UI.Time.smoothDeltaTime*Globals.rotationSpeed));
        }

        //send gyro not available message if not sent already
        if (gyroBool == false && Globals.gameState == GameState.PLAY && sentMsg == false) {
            sentMsg = true;
            UI.AndroidJavaClass jc = new UI.AndroidJavaClass("com.unity3d.player.UnityPlayer");
            UI.AndroidJavaObject jo = jc.GetStatic<UI.AndroidJavaObject>("currentActivity");
            jo.Call("GyroUnavailable");
        }
    }

}
