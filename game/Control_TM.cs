/*
 * Drives the targets menu. Start shows the banner if needed, sets the game type to TARGETS,
 * reloads the lifetime totals from PlayerPrefs into Globals.statistics and selects the area entry
 * for Globals.targetLevel, which also fills the labels. Picking an area changes
 * Globals.targetLevel and refreshes the labels, while picking an action only sets Globals.gameType
 * for Go_TM to act on when its button is clicked. Go_TM reaches deleteTargets and resetStats by
 * SendMessage on the object named Controller, so those method names must not change. The target
 * count for each area is kept in PlayerPrefs under "TL" + level + "Total".
 */
using UnityEngine;

public class Control_TM : MonoBehaviour
{
    // 0 - total targets
    // 1 - success
    // 2 - total shots
    // 3 - total hits
    // 4 - total zombies
    // 5 - total signs
    // 6 - total explosions
    // 7 - total balloons
    // 8 - total zombies killed
    public UILabel[] labels;
    public UIPopupList areaList;
    /// <summary>
    /// Stays false until Start finishes, so any OnAreaChange call made while Start sets the
    /// selection is ignored and cannot overwrite Globals.targetLevel.
    /// </summary>
    private bool initial;

    void Start()
    {
        // show the advertisement
        if (Globals.adsState != 1)
        {
            // adsState 1 marks the bottom banner as shown, so coming back to this scene does not
            // request a second one; Initialize_MainMenu and Play_FSMenu set it back to 0 when they
            // hide it.
            Globals.adsState = 1;

            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
            AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"); 
            activity.Call("addAdvertisementBottom"); 
        }

        // Play is the default action until OnActionTypeChange replaces it.
        Globals.gameType = GameType.TARGETS;
        // Reloaded here so that counts saved by Stats.saveGlobalStats during play appear in the
        // labels.
        Globals.statistics.getGlobalStats();
        setArea();
        initial = true;
    }

    void Update()
    {

    }

    private void setArea()
    {
        // Levels 0 and 1 both show as Area 1. A level outside 0 to 10 leaves the selection
        // unchanged, but the labels are still refreshed.
        switch (Globals.targetLevel)
        {
            case 0:
            case 1:
                areaList.selection = "Area 1";
                break;
            case 2:
                areaList.selection = "Area 2";
                break;
            case 3:
                areaList.selection = "Area 3";
                break;
            case 4:
                areaList.selection = "Area 4";
                break;
            case 5:
                areaList.selection = "Area 5";
                break;
            case 6:
                areaList.selection = "Area 6";
                break;
            case 7:
                areaList.selection = "Area 7";
                break;
            case 8:
                areaList.selection = "Area 8";
                break;
            case 9:
                areaList.selection = "Area 9";
                break;
            case 10:
                areaList.selection = "Area 10";
                break;
        }

        getStats();
    }

    private void loadData()
    {

    }

    void OnAreaChange(string name)
    {
        Debug.Log("Change");

        if (initial)
        {
            // Area 1 maps back to level 0. An unknown name keeps the current level and only
            // refreshes the labels.
            switch (name)
            {
                case "Area 1":
                    Globals.targetLevel = 0;
                    break;
                case "Area 2":
                    Globals.targetLevel = 2;
                    break;
                case "Area 3":
                    Globals.targetLevel = 3;
                    break;
                case "Area 4":
                    Globals.targetLevel = 4;
                    break;
                case "Area 5":
                    Globals.targetLevel = 5;
                    break;
                case "Area 6":
                    Globals.targetLevel = 6;
                    break;
                case "Area 7":
                    Globals.targetLevel = 7;
                    break;
                case "Area 8":
                    Globals.targetLevel = 8;
                    break;
                case "Area 9":
                    Globals.targetLevel = 9;
                    break;
                case "Area 10":
                    Globals.targetLevel = 10;
                    break;
            }

            getStats();
        }
    }

    /// <summary>
    /// Only records the choice, and nothing runs until Go_TM is clicked. An unknown name keeps the
    /// previous type.
    /// </summary>
    void OnActionTypeChange(string name)
    {
        switch (name)
        {
            case "Play":
                Globals.gameType = GameType.TARGETS;
                break;
            case "Edit":
                Globals.gameType = GameType.TARGETSEDIT;
                break;
            case "Delete":
                Globals.gameType = GameType.TARGETSDELETE;
                break;
            case "Reset Stats":
                Globals.gameType = GameType.TARGETSRESET;
                break;
        }
    }

    private void getStats()
    {
        // Per-area key; for example, level 3 gives "TL3Total". A missing key reads as 0.
        string tl = "TL" + Globals.targetLevel + "Total";
        // Sum of every kind of hit, shown as total hits; statistics.hits is not used here.
        int killedTargets = Globals.statistics.zombieHead + Globals.statistics.zombie + Globals.statistics.sign + Globals.statistics.explosion + Globals.statistics.balloon + Globals.statistics.target;

        // these stats are based on area
        labels[0].text = "" + PlayerPrefs.GetInt(tl);

        // total stats
        labels[2].text = "" + Globals.statistics.shots;
        labels[3].text = "" + killedTargets;
        // Body and head kills are shown as one zombie count.
        labels[4].text = "" + (Globals.statistics.zombie + Globals.statistics.zombieHead);
        labels[5].text = "" + Globals.statistics.sign;
        labels[6].text = "" + Globals.statistics.explosion;
        labels[7].text = "" + Globals.statistics.balloon;
        labels[8].text = "" + Globals.statistics.zombieKills;


        float hitCount = killedTargets;
        float shotCount = Globals.statistics.shots;
        // Success is hits over shots as a percentage. With no shots it is 0, which avoids dividing
        // by zero. For example, 45 hits from 60 shots gives 75.0.
        float total = shotCount > 0f ? (hitCount / shotCount) * 100f : 0f;
        labels[1].text = "" + total.ToString("F1");
    }

    /// <summary>
    /// Reached by SendMessage from Go_TM for the Delete action. It sets the current area's stored
    /// count to 0 and updates only that label.
    /// </summary>
    private void deleteTargets()
    {
        string tl = "TL" + Globals.targetLevel + "Total";

        PlayerPrefs.SetInt(tl, 0);
        labels[0].text = "0";
    }

    /// <summary>
    /// Called by name through SendMessage from Go_TM; zombie kills are kept, as resetLabels keeps
    /// labels[8].
    /// </summary>
    private void resetStats()
    {
        // Zeroes the in-memory totals. saveGlobalStats then writes them to PlayerPrefs and saves,
        // running its unlock checks on the way.
        Globals.statistics.shots = 0;
        Globals.statistics.hits = 0;
        Globals.statistics.zombie = 0;
        Globals.statistics.zombieHead = 0;
        Globals.statistics.sign = 0;
        Globals.statistics.explosion = 0;
        Globals.statistics.balloon = 0;
        Globals.statistics.target = 0;
        Globals.statistics.saveGlobalStats();
        resetLabels();
    }

    private void resetLabels()
    {
        // text for 0 - total targets and 1 - success
        labels[0].text = "" + PlayerPrefs.GetInt("TL" + Globals.targetLevel + "Total");
        // The area's target count is reread rather than zeroed, because resetStats does not touch
        // the per-area keys.
        labels[1].text = "0.0";
        labels[2].text = "0";
        labels[3].text = "0";
        labels[4].text = "0";
        labels[5].text = "0";
        labels[6].text = "0";
        labels[7].text = "0";
    }
}
