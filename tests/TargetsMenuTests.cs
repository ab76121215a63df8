/*
 * Drives the targets menu through a built scene and checks what it reads from and writes to
 * PlayerPrefs and Globals. OpenMenu builds the controller with nine labels, an areas popup of ten
 * entries and an actions popup, and wires both popups to the controller's change handlers. It then
 * loads the scene as level 3 and runs one frame. Each test seeds PlayerPrefs counters, opens the
 * menu, changes a popup selection inside a frame and clicks Go. The assertions check label text,
 * Globals.targetLevel, the level Go loads and the log lines the menu writes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The targets menu: areas, totals, success rate and the four actions of Go.</summary>
public class TargetsMenuTests : World
{
    Control_TM control;
    UIPopupList areas, actions;
    Go_TM go;

    /// <summary>
    /// Rebuilding the whole scene is how a test reopens the menu after changing PlayerPrefs or
    /// Globals; the fields then point at the new objects.
    /// </summary>
    void OpenMenu()
    {
        Scene(() =>
        {
            control = Make<Control_TM>("Controller");
            control.labels = Enumerable.Range(0, 9).Select(i => Make<UILabel>("L" + i)).ToArray();
            // The areas popup starts with no selection, so the menu chooses one itself; with
            // Globals.targetLevel at 0 that is Area 1.
            areas = Popup("Areas", null, Enumerable.Range(1, 10).Select(i => "Area " + i).ToArray());
            control.areaList = areas;
            areas.eventReceiver = control.gameObject;
            areas.functionName = "OnAreaChange";
            actions = Popup("Actions", "Play", "Play", "Edit", "Delete", "Reset Stats");
            actions.eventReceiver = control.gameObject;
            actions.functionName = "OnActionTypeChange";
            go = Make<Go_TM>("Go");
        }, 3);
        Engine.Frame();
    }

    string Label(int i) => control.labels[i].text;

    [Fact]
    public void AnAreaShowsItsTargetsAndTheTotalsWithTheSuccessRate()
    {
        // Only TL0Total shows at first, since Area 1 is selected; TL3Total is checked after the
        // switch to Area 3.
        PlayerPrefs.SetInt("TL0Total", 4);
        PlayerPrefs.SetInt("TL3Total", 2);
        PlayerPrefs.SetInt("TotalShots", 120);
        PlayerPrefs.SetInt("TotalTarget", 20);
        PlayerPrefs.SetInt("TotalZombieHead", 10);
        PlayerPrefs.SetInt("TotalZombieKills", 6);
        OpenMenu();
        Assert.Equal("Area 1", areas.selection);
        // Label 0 holds Area 1's four targets and label 2 the 120 shots; the rate 25.0 equals 30
        // over 120 times 100, and 30 is label 3, which equals TotalTarget 20 plus TotalZombieHead
        // 10.
        Assert.Equal(new[] { "4", "25.0", "120", "30", "10" }, Enumerable.Range(0, 5).Select(Label));
        Assert.Equal("6", Label(8));
        Assert.Equal(1, Logged("Activity addAdvertisementBottom"));

        // Area 3 maps to target level 3 and Area 1 back to 0, and label 0 follows the newly chosen
        // area.
        Engine.Frame(() => areas.selection = "Area 3");
        Assert.Equal(3, Globals.targetLevel);
        Assert.Equal("2", Label(0));
        Engine.Frame(() => areas.selection = "Area 1");
        Assert.Equal(0, Globals.targetLevel);
    }

    [Fact]
    public void WithoutShotsTheSuccessRateIsZero()
    {
        PlayerPrefs.SetInt("TotalSign", 5);
        OpenMenu();
        // With a shot count of zero the rate label must still read 0.0, while the five signs still
        // reach label 3.
        Assert.Equal("0.0", Label(1));
        Assert.Equal("5", Label(3));
    }

    [Fact]
    public void PlayOpensTheWeaponMenuOnlyForAnAreaWithTargetsAndEditOpensTheEditor()
    {
        OpenMenu();
        // Area 1 has no targets yet, so Play stays on level 3 and logs the editor hint; once
        // TL0Total is 1, the same click loads level 7.
        Click(go);
        Assert.Equal(3, Application.loadedLevel);
        Assert.Equal(1, Logged("Activity UseEditor"));
        PlayerPrefs.SetInt("TL0Total", 1);
        Click(go);
        Assert.Equal(7, Application.loadedLevel);

        OpenMenu();
        // Edit loads level 6 and leaves adsState at 0; with sensorOption set to 1 it loads level
        // 11 instead.
        Engine.Frame(() => actions.selection = "Edit");
        Click(go);
        Assert.Equal(6, Application.loadedLevel);
        Assert.Equal(0, Globals.adsState);
        Globals.sensorOption = 1;
        OpenMenu();
        Engine.Frame(() => actions.selection = "Edit");
        Click(go);
        Assert.Equal(11, Application.loadedLevel);
    }

    [Fact]
    public void DeleteEmptiesTheAreaAndResetStatsZeroesTheCountersAndTheirLabels()
    {
        PlayerPrefs.SetInt("TL5Total", 3);
        // Setting targetLevel before opening makes the menu show Area 6, so Delete acts on
        // TL5Total.
        Globals.targetLevel = 5;
        OpenMenu();
        Engine.Frame(() => actions.selection = "Delete");
        Click(go);
        Assert.Equal(0, PlayerPrefs.GetInt("TL5Total"));
        Assert.Equal("0", Label(0));

        // All nine counters are set to 9 so the reset can be seen on each one; ZombieKills is the
        // one that must keep its value.
        foreach (string key in new[] { "Shots", "Hits", "Zombie", "ZombieHead", "Sign", "Explosion", "Balloon", "Target", "ZombieKills" })
            PlayerPrefs.SetInt("Total" + key, 9);
        OpenMenu();
        Assert.Equal("9", Label(2));
        Engine.Frame(() => actions.selection = "Reset Stats");
        Click(go);
        Assert.Equal(0, Globals.statistics.shots + Globals.statistics.hits + Globals.statistics.zombie + Globals.statistics.zombieHead
            + Globals.statistics.sign + Globals.statistics.explosion + Globals.statistics.balloon + Globals.statistics.target);
        Assert.Equal(9, Globals.statistics.zombieKills);
        Assert.Equal(0, PlayerPrefs.GetInt("TotalShots"));
        Assert.Equal(0, PlayerPrefs.GetInt("TotalTarget"));
        // After the reset, every label reads zero except label 8, which keeps the nine zombie
        // kills.
        Assert.Equal(new[] { "0", "0.0", "0", "0", "0", "0", "0", "0", "9" }, Enumerable.Range(0, 9).Select(Label));
    }
}
