/*
 * Sets up the main menu. On the first visit of a run, gated by Globals.justStarted, it clears
 * mute, loads each option from PlayerPrefs or writes its default, and loads unlock flags and
 * lifetime totals into Globals. On every visit it then hides the banner if one is marked as shown
 * and picks the sensor mode from the device: 0 when a gyroscope is present, otherwise 1, and the
 * Android activity is told to start its own sensor. This device check runs after getData, so it
 * replaces the SensorOption value read from PlayerPrefs on every visit.
 */
using UnityEngine;

public class Initialize_MainMenu : MonoBehaviour
{
    void Start()
    {
        if (Globals.justStarted)
        {
            // Cleared first so that later returns to this scene skip the loading below.
            Globals.justStarted = false;
            initialize();
            getData();
            handleStats();
        }

        // remove advertisement
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
        AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"); 
        // adsState 0 means no banner is shown, so the banner is only hidden after another scene
        // has set the state to 1.
        if (Globals.adsState != 0)
        {
            Globals.adsState = 0;
            activity.Call("hideAdvertisement"); 
        }

        if (SystemInfo.supportsGyroscope)
        {
            Globals.sensorOption = 0;
        }
        
        else
        {
            Globals.sensorOption = 1;
            activity.Call("startSensor");
        }
    }

    void Update()
    {

    }

    private void initialize()
    {
        // set audio
        Globals.muteAudio = false;
    }

    private void getData()
    {
        // Set whenever a default is written, so PlayerPrefs.Save runs at most once and only when
        // something was added.
        bool isSave = false;

        // Every option follows the same pattern: use the stored value, or store and use the
        // default. The defaults are rotation 8, shells 100, zombies 5, impact distance 10, sensor
        // 0 and tooltips 1.
        if (PlayerPrefs.HasKey("RotationSpeed"))
            Globals.rotationSpeed = PlayerPrefs.GetFloat("RotationSpeed");
        else
        {
            PlayerPrefs.SetFloat("RotationSpeed", 8f);
            Globals.rotationSpeed = 8f;
            isSave = true;
        }

        if (PlayerPrefs.HasKey("MaxShells"))
            Globals.maxShells = PlayerPrefs.GetInt("MaxShells");
        else
        {
            PlayerPrefs.SetInt("MaxShells", 100);
            Globals.maxShells = 100;
            isSave = true;
        }

        if (PlayerPrefs.HasKey("MaxZombies"))
            Globals.maxZombies = PlayerPrefs.GetInt("MaxZombies");
        else
        {
            PlayerPrefs.SetInt("MaxZombies", 5);
            Globals.maxZombies = 5;
            isSave = true;
        }

        if (PlayerPrefs.HasKey("ImpactDistance"))
            Globals.impactDistance = PlayerPrefs.GetInt("ImpactDistance");
        else
        {
            PlayerPrefs.SetInt("ImpactDistance", 10);
            Globals.impactDistance = 10f;
            isSave = true;
        }

        if (PlayerPrefs.HasKey("SensorOption"))
            Globals.sensorOption = PlayerPrefs.GetInt("SensorOption");
        else
        {
            PlayerPrefs.SetInt("SensorOption", 0);
            Globals.sensorOption = 0;
            isSave = true;
        }

        if (PlayerPrefs.HasKey("Tooltips"))
            Globals.showTooltips = PlayerPrefs.GetInt("Tooltips");
        else
        {
            PlayerPrefs.SetInt("Tooltips", 1);
            Globals.showTooltips = 1;
            isSave = true;
        }

        if (isSave)
            PlayerPrefs.Save();
    }

    /// <summary>
    /// Unlock flags are only switched on here. A stored 0 or a missing key leaves the flag as it
    /// is, and a missing key is created as 0. Unlike getData, nothing here calls PlayerPrefs.Save.
    /// </summary>
    private void handleStats()
    {
        // unlocks
        if (PlayerPrefs.HasKey("BloodUnlock"))
        {
            if (PlayerPrefs.GetInt("BloodUnlock") == 1)
                Globals.unlocks.blood = true;
        }

        else
            PlayerPrefs.SetInt("BloodUnlock", 0);

        if (PlayerPrefs.HasKey("SmileUnlock"))
        {
            if (PlayerPrefs.GetInt("SmileUnlock") == 1)
                Globals.unlocks.smile = true;
        }

        else
            PlayerPrefs.SetInt("SmileUnlock", 0);
        
        if (PlayerPrefs.HasKey("SignUnlock"))
        {
            if (PlayerPrefs.GetInt("SignUnlock") == 1)
                Globals.unlocks.signs = true;
        }

        else
            PlayerPrefs.SetInt("SignUnlock", 0);

        if (PlayerPrefs.HasKey("RPGUnlock"))
        {
            if (PlayerPrefs.GetInt("RPGUnlock") == 1)
                Globals.unlocks.rpg = true;
        }

        else
            PlayerPrefs.SetInt("RPGUnlock", 0);

        if (PlayerPrefs.HasKey("GZombieUnlock"))
        {
            if (PlayerPrefs.GetInt("GZombieUnlock") == 1)
                Globals.unlocks.gzombie = true;
        }

        else
            PlayerPrefs.SetInt("GZombieUnlock", 0);

        // stats

        if (PlayerPrefs.HasKey("TotalShots"))
            Globals.statistics.shots = PlayerPrefs.GetInt("TotalShots");
        else
            PlayerPrefs.SetInt("TotalShots", 0);

        // Each total is copied into Globals.statistics when stored and is otherwise created as 0,
        // under the same keys that Stats.saveGlobalStats writes.
        if (PlayerPrefs.HasKey("TotalHits"))
            Globals.statistics.hits = PlayerPrefs.GetInt("TotalHits");
        else
            PlayerPrefs.SetInt("TotalHits", 0);

        if (PlayerPrefs.HasKey("TotalZombie"))
            Globals.statistics.zombie = PlayerPrefs.GetInt("TotalZombie");
        else
            PlayerPrefs.SetInt("TotalZombie", 0);

        if (PlayerPrefs.HasKey("TotalZombieHead"))
            Globals.statistics.zombieHead = PlayerPrefs.GetInt("TotalZombieHead");
        else
            PlayerPrefs.SetInt("TotalZombieHead", 0);

        if (PlayerPrefs.HasKey("TotalSign"))
            Globals.statistics.sign = PlayerPrefs.GetInt("TotalSign");
        else
            PlayerPrefs.SetInt("TotalSign", 0);

        if (PlayerPrefs.HasKey("TotalBalloon"))
            Globals.statistics.balloon = PlayerPrefs.GetInt("TotalBalloon");
        else
            PlayerPrefs.SetInt("TotalBalloon", 0);

        if (PlayerPrefs.HasKey("TotalTarget"))
            Globals.statistics.target = PlayerPrefs.GetInt("TotalTarget");
        else
            PlayerPrefs.SetInt("TotalTarget", 0);

        if (PlayerPrefs.HasKey("TotalExplosion"))
            Globals.statistics.explosion = PlayerPrefs.GetInt("TotalExplosion");
        else
            PlayerPrefs.SetInt("TotalExplosion", 0);

        if (PlayerPrefs.HasKey("TotalInvisible"))
            Globals.statistics.invisible = PlayerPrefs.GetInt("TotalInvisible");
        else
            PlayerPrefs.SetInt("TotalInvisible", 0);

        if (PlayerPrefs.HasKey("TotalZombieKills"))
            Globals.statistics.zombieKills = PlayerPrefs.GetInt("TotalZombieKills");
        else
            PlayerPrefs.SetInt("TotalZombieKills", 0);

        // Creates the per-area counts TL0Total through TL9Total as 0 when absent; existing counts
        // are kept.
        for (int i = 0; i < 10; ++i)
            if (!PlayerPrefs.HasKey("TL" + i + "Total"))
                PlayerPrefs.SetInt("TL" + i + "Total", 0);
    }
}
