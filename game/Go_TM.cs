/*
 * Runs the action chosen in the targets menu, read from Globals.gameType as set by Control_TM.
 * Play loads scene 7 when the current area has saved targets and otherwise asks the Android
 * activity to open its editor. Edit hides the banner and loads scene 6 with the gyroscope (sensor
 * option 0) or scene 11 otherwise. Delete and Reset Stats are sent by method name to the
 * Controller object.
 */
using UnityEngine;

public class Go_TM : MonoBehaviour
{
    private GameObject control;

    void Start()
    {
        // Looked up once; the object named Controller must carry Control_TM for the SendMessage
        // calls below to find their methods.
        control = GameObject.Find("Controller");
    }

    void Update()
    {

    }

    void OnClick()
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
        AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"); 

        string tl = "TL" + Globals.targetLevel + "Total";
        // A missing key reads as 0, which counts as having no targets.
        int numTargets = PlayerPrefs.GetInt(tl);

        switch (Globals.gameType)
        {
            case GameType.TARGETS:
                // Edit targets first before continuing
                if (numTargets > 0)
                    Application.LoadLevel(7);
                
                else
                    activity.Call("UseEditor");
                break;
            case GameType.TARGETSEDIT:

                // hide advertisement
                activity.Call("hideAdvertisement");
                Globals.adsState = 0;

                if (Globals.sensorOption == 0)
                    Application.LoadLevel(6);
                
                else
                    Application.LoadLevel(11);
                break;
            case GameType.TARGETSDELETE:
                control.transform.SendMessage("deleteTargets");
                break;
            case GameType.TARGETSRESET:
                control.transform.SendMessage("resetStats");
                break;
        }
    }
}
