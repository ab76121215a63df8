/*
 * Checks start-up, the main menu and the options and weapon-menu buttons by building small scenes
 * with World helpers, then reading Globals, PlayerPrefs, Application.loadedLevel and Engine.log.
 * StartUp builds the Initialize_MainMenu scene and runs one frame. Slider puts a UILabel, a
 * UISlider and an option component of a given type on one object and links them, so one test body
 * covers several option types.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Start-up, the main menu, the options and the weapon menu's Play and Back.</summary>
public class MenuTests : World
{
    static void StartUp()
    {
        Scene(() => Make<Initialize_MainMenu>("Initialize"));
        Engine.Frame();
    }

    [Fact]
    public void FirstStartWritesTheDefaultsAndALaterStartReadsThemBack()
    {
        StartUp();
        // The first start writes defaults such as rotation speed 8 and 100 shells, and creates
        // keys for the totals and unlocks.
        Assert.Equal(8f, PlayerPrefs.GetFloat("RotationSpeed"));
        Assert.Equal(100, Globals.maxShells);
        Assert.True(PlayerPrefs.HasKey("TL9Total") && PlayerPrefs.HasKey("GZombieUnlock") && PlayerPrefs.HasKey("TotalZombieKills"));

        // A second start leaves maxShells at 100. Changed prefs are read back only once
        // justStarted is set true again.
        PlayerPrefs.SetInt("MaxShells", 42);
        PlayerPrefs.SetInt("SmileUnlock", 1);
        PlayerPrefs.SetInt("RPGUnlock", 2);
        PlayerPrefs.SetInt("TotalHits", 7);
        PlayerPrefs.SetInt("TotalTarget", 214);
        StartUp();
        Assert.Equal(100, Globals.maxShells);
        Globals.justStarted = true;
        StartUp();
        Assert.Equal(42, Globals.maxShells);
        // An unlock stored as 1 counts, while a stored 2 does not.
        Assert.True(Globals.unlocks.smile);
        Assert.False(Globals.unlocks.rpg);
        Assert.Equal(7, Globals.statistics.hits);
        Assert.Equal(214, Globals.statistics.target);
    }

    [Fact]
    public void TheSensorOptionFollowsTheGyroscopeAndAShownBannerIsHidden()
    {
        // A stored sensor option of 1 becomes 0 while a gyroscope is supported, with no sensor
        // start and no banner hide. Without a gyroscope it stays 1, the sensor starts, and a shown
        // banner (adsState 1) is hidden, leaving adsState at 0.
        PlayerPrefs.SetInt("SensorOption", 1);
        StartUp();
        Assert.Equal(0, Globals.sensorOption);
        Assert.Equal(0, Logged("Activity startSensor") + Logged("Activity hideAdvertisement"));

        SystemInfo.supportsGyroscope = false;
        Globals.adsState = 1;
        StartUp();
        Assert.Equal(1, Globals.sensorOption);
        Assert.Equal(1, Logged("Activity startSensor"));
        Assert.Equal(1, Logged("Activity hideAdvertisement"));
        Assert.Equal(0, Globals.adsState);
    }

    [Fact]
    public void EachMainMenuButtonOpensItsSceneOrAddressAndExitQuits()
    {
        Globals.gameType = GameType.TARGETS;
        // FreeShoot sets FREESHOOT and loads 2, Targets loads 3 and Options loads 1. Armory also
        // loads 2, after switching the type back to FREESHOOT.
        Click(Make<FreeShot_MainMenu>("FreeShoot"));
        Assert.Equal(GameType.FREESHOOT, Globals.gameType);
        Assert.Equal(2, Application.loadedLevel);
        Click(Make<Targets_MainMenu>("Targets"));
        Assert.Equal(3, Application.loadedLevel);
        Click(Make<Options_MainMenu>("Options"));
        Assert.Equal(1, Application.loadedLevel);
        Globals.gameType = GameType.TARGETS;
        Click(Make<Armory_MainMenu>("Armory"));
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(GameType.FREESHOOT, Globals.gameType);
        // Rate and Upgrade each open one store address, logged once apiece.
        Click(Make<RateApp>("Rate"));
        Click(Make<UpgradeApp>("Upgrade"));
        Assert.Equal(1, Logged("OpenURL market://details?id=com.belretia.gunsarfree"));
        Assert.Equal(1, Logged("OpenURL market://details?id=com.belretia.gunsar"));

        var exit = Make<Exit_MainMenu>("Exit");
        // Exit and the back key both quit, and each logs a removeAdvertisement activity, two in
        // all; quit is reset between them.
        Click(exit);
        Assert.True(Engine.quit);
        Engine.quit = false;
        BackKey();
        Assert.True(Engine.quit);
        Assert.Equal(2, Logged("Activity removeAdvertisement"));
    }

    static (UILabel, UISlider) Slider(Type type)
    {
        var label = Make<UILabel>(type.Name);
        var slider = label.gameObject.AddComponent<UISlider>();
        // The component is added through the generic AddComponent, made for a type known only at
        // run time. Its label and slider are then set through dynamic, so a type lacking either
        // field throws at run time.
        dynamic s = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(label.gameObject, null);
        s.label = label;
        s.slider = slider;
        return (label, slider);
    }

    [Fact]
    public void AnOptionSliderShowsAndStoresItsValueAndBackSavesAndReturnsToTheMenu()
    {
        // PlayerPrefs is pointed at a temp file so the test can read what Back saves, one
        // tab-separated name, type and value per line.
        string file = System.IO.Path.GetTempFileName();
        PlayerPrefs.UseFile(file);
        UILabel label = null;
        UISlider slider = null;
        Back_Options back = null;
        Scene(() =>
        {
            (label, slider) = Slider(typeof(MaxZombies));
            back = Make<Back_Options>("Back");
        }, 1);
        // The label shows 5 at first and 15 at slider 0.5, the value also stored in
        // Globals.maxZombies.
        Assert.Equal("5", label.text);
        Engine.Frame(() => slider.sliderValue = 0.5f);
        Assert.Equal("15", label.text);
        Assert.Equal(15, Globals.maxZombies);
        // Back returns to level 0 and writes MaxZombies to the file as int 15.
        Click(back);
        Assert.Equal(0, Application.loadedLevel);
        Assert.Contains("MaxZombies\tint\t15", System.IO.File.ReadAllLines(file));
        System.IO.File.Delete(file);
    }

    [Theory]
    [InlineData(typeof(Rotation_Options), "rotationSpeed", "1", "10", "20")]
    [InlineData(typeof(MaxShells_Options), "maxShells", "1", "50", "100")]
    [InlineData(typeof(ImpactDistance_Options), "impactDistance", "10", "35", "60")]
    public void TheSlidersMapTheirEndsAndMiddle(Type type, string global, string low, string middle, string high)
    {
        UILabel label = null;
        UISlider slider = null;
        Scene(() => (label, slider) = Slider(type), 1);
        float[] values = { 0, 0.5f, 1 };
        string[] texts = { low, middle, high };
        for (int i = 0; i < 3; i++)
        {
            // Each row gives the label text at slider 0, 0.5 and 1, and the Globals field named in
            // the row must hold the same number.
            slider.sliderValue = values[i];
            Assert.Equal(texts[i], label.text);
            // The field is read by reflection and converted to float, so int and float globals
            // compare alike.
            Assert.Equal(float.Parse(texts[i]), Convert.ToSingle(typeof(Globals).GetField(global).GetValue(null)));
        }
    }

    [Fact]
    public void TheCheckboxesAndTheSensorChoiceStoreTheirsAndThePagePopupSwapsTheRoots()
    {
        UICheckbox mute = null, tips = null, sensor = null;
        UIPopupList page = null;
        OptionType type = null;
        // With showTooltips 1 the tooltip box starts checked, while the sensor box with id 1
        // starts unchecked.
        Globals.showTooltips = 1;
        Scene(() =>
        {
            mute = Make<UICheckbox>("MuteAudio_Checkbox");
            mute.gameObject.AddComponent<MuteAudio_Options>();
            tips = Make<UICheckbox>("Tooltip_Checkbox");
            tips.gameObject.AddComponent<Tooltips>();
            sensor = Make<UICheckbox>("Sensor1");
            var option = sensor.gameObject.AddComponent<SensorOption>();
            option.id = 1;
            option.cbox = sensor;
            page = Popup("Page", null, "General", "Gameplay");
            type = page.gameObject.AddComponent<OptionType>();
            type.generalRoot = Obj("General");
            type.gameplayRoot = Obj("Gameplay");
        }, 1);
        Engine.Frame();
        Assert.True(tips.isChecked);
        Assert.False(sensor.isChecked);

        // These clicks mute audio, store Tooltips as 0, and choose sensor 1 in both Globals and
        // PlayerPrefs.
        Click(mute);
        Click(tips);
        Click(sensor);
        Engine.Frame();
        Assert.True(Globals.muteAudio);
        Assert.Equal(0, PlayerPrefs.GetInt("Tooltips"));
        Assert.Equal(1, Globals.sensorOption);
        Assert.Equal(1, PlayerPrefs.GetInt("SensorOption"));

        Engine.Frame(() => page.selection = "Gameplay");
        Assert.True(type.generalRoot.activeSelf);
        Assert.False(type.gameplayRoot.activeSelf);
        Engine.Frame(() => page.selection = "General");
        Assert.False(type.generalRoot.activeSelf);
        Assert.True(type.gameplayRoot.activeSelf);
    }

    [Fact]
    public void CreditsOpensEightAndBackFromCreditsReturnsToTheOptions()
    {
        // Credits loads level 8. The back key goes from there to 1, and from 1 to 0.
        Click(Make<Credits>("Credits"));
        Assert.Equal(8, Application.loadedLevel);
        Make<Back_Options>("Back");
        BackKey();
        Assert.Equal(1, Application.loadedLevel);
        Make<Back_Options>("Back");
        BackKey();
        Assert.Equal(0, Application.loadedLevel);
    }

    /// <summary>
    /// Play loads 4 or 9 for free shoot by sensor option, and 5 or 10 for targets. It also resets
    /// the state to LOADGUNS and totalZombies to 0, and hides a shown banner. Back returns to 0 or
    /// 3 by type, both from a click and from the back key in level 7.
    /// </summary>
    [Theory]
    [InlineData(GameType.FREESHOOT, 0, 4, 0)]
    [InlineData(GameType.FREESHOOT, 1, 9, 0)]
    [InlineData(GameType.TARGETS, 0, 5, 3)]
    [InlineData(GameType.TARGETS, 1, 10, 3)]
    public void PlayOpensTheGameForTheTypeAndSensorAndBackReturns(GameType type, int sensor, int game, int back)
    {
        Globals.gameType = type;
        Globals.sensorOption = sensor;
        Globals.adsState = 1;
        Globals.totalZombies = 3;
        Click(Make<Play_FSMenu>("Play"));
        Assert.Equal(game, Application.loadedLevel);
        Assert.Equal(GameState.LOADGUNS, Globals.gameState);
        Assert.Equal(0, Globals.totalZombies);
        Assert.Equal(0, Globals.adsState);
        Assert.Equal(1, Logged("Activity hideAdvertisement"));

        Click(Make<Back_FSMenu>("Back"));
        Assert.Equal(back, Application.loadedLevel);
        Engine.LoadLevel(7);
        Make<Back_FSMenu>("Back");
        BackKey();
        Assert.Equal(back, Application.loadedLevel);
    }
}
