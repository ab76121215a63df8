/*
 * Gates the play button on the current gun. The guns in the list show the play button and hide the
 * lock label. Any other gun shows the lock label and asks the Android activity for an upgrade
 * message. Start shows the banner if needed and falls back to the AK47 when no magazine size is
 * set. Update runs every frame, and cur remembers the last gun seen so the message is requested
 * once per change of gun rather than once per frame.
 */
using UnityEngine;

public class LockControl : MonoBehaviour
{
    public GameObject lockLabel;
    public GameObject playButton;

    // Unity player class for Java addAdvertisement
    AndroidJavaObject activity; 
    AndroidJavaClass unityPlayer; 

    // show gun unlock msg
    bool showMsg;
    /// <summary>
    /// The last gun seen. Comparing it with Globals.currentGun each frame detects a new selection.
    /// </summary>
    private CurrentGun cur;

    void Start()
    {
        unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
        activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"); 

        if (Globals.adsState != 1)
        {
            Globals.adsState = 1;
            // add admods in the bottom 
            activity.Call("addAdvertisementBottom"); 
        }

        // A positive magazine size means a gun is already set. If that gun is locked, the message
        // is requested immediately.
        if (Globals.magazineSize > 0)
        {
            cur = Globals.currentGun;

            switch (Globals.currentGun)
            {
                case CurrentGun.LAUNCHER1:
                case CurrentGun.RPG:
                case CurrentGun.AK47:
                case CurrentGun.GEWEHR:
                case CurrentGun.M4:
                case CurrentGun.BARRETTA:
                case CurrentGun.BROWNING:
                case CurrentGun.KEDR:
                case CurrentGun.MAC10:
                case CurrentGun.BENELLI:
                    break;
                default:
                    // Cleared because the message is requested right here, so Update does not
                    // request it again until the gun changes.
                    showMsg = false;
                    activity.Call("UpgradeMessage");
                    break;
            }
        }

        else
        {
            Globals.currentGun = CurrentGun.AK47;
            cur = Globals.currentGun;
        }
    }

    // Update is called once per frame
    void  Update () 
    {
        // unlocked gun selected message
        if (cur != Globals.currentGun)
        {
            showMsg = true;
            cur = Globals.currentGun;
        }

        switch (Globals.currentGun)
        {
            case CurrentGun.LAUNCHER1:
            case CurrentGun.RPG:
            case CurrentGun.AK47:
            case CurrentGun.GEWEHR:
            case CurrentGun.M4:
            case CurrentGun.BARRETTA:
            case CurrentGun.BROWNING:
            case CurrentGun.KEDR:
            case CurrentGun.MAC10:
            case CurrentGun.BENELLI:
                lockLabel.SetActive(false);
                playButton.SetActive(true);
                break;
            default:
                lockLabel.SetActive(true);
                playButton.SetActive(false);

                // True only just after a change of gun, so the call runs once per selection.
                if (showMsg)
                {
                    showMsg = false;
                    activity.Call("UpgradeMessage");
                }

                break;
        }
    }
}
