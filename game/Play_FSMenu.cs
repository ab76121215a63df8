/*
 * Starts a session from the pre-game menu. It resets the gun-loading state and the zombie count,
 * hides the banner, and picks one of four scenes by game type and sensor mode. Free shoot loads
 * scene 4 with the gyroscope (sensor option 0) or scene 9 otherwise; any other game type loads
 * scene 5 or scene 10.
 */
using UnityEngine;

public class Play_FSMenu : MonoBehaviour
{
    void OnClick()
    {
        Globals.gameState = GameState.LOADGUNS;
        Globals.totalZombies = 0;

        // hide advertisement
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
        AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"); 
        activity.Call("hideAdvertisement"); 
        Globals.adsState = 0;

        if (Globals.gameType == GameType.FREESHOOT)
        {
            if (Globals.sensorOption == 0)
                Application.LoadLevel(4);
            
            else
                Application.LoadLevel(9);
        }

        else
        {
            if (Globals.sensorOption == 0)
                Application.LoadLevel(5);
            
            else
                Application.LoadLevel(10);
        }
    }
}
