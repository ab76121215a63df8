// Builds each scene in code, as the Unity player would load it from its scene file: only the
// objects that the game's scripts look up or hold, wired as the Inspector wires them. Art is a blank
// placeholder: an empty object with the tag, collider, rigidbody or script it needs.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

static class Scenes
{
    /// <summary>
    /// Engine.LoadLevel calls this with building set and calls Awake only after it returns. Levels
    /// share builders: 4 and 5 use the gyroscope camera, and 5 and 10 add targets. So level 9 is
    /// Game(false, false). Levels 2 and 7 get the same weapon menu, 6 has the gyroscope editor and
    /// 11 does not, and any other level builds nothing.
    /// </summary>
    public static void Build(int level)
    {
        switch (level)
        {
            case 0: MainMenu(); break;
            case 1: Options(); break;
            case 8: Make<Back_Options>("BackButton"); break;
            case 2: case 7: WeaponMenu(); break;
            case 3: TargetsMenu(); break;
            case 4: case 5: case 9: case 10: Game(level == 4 || level == 5, level == 5 || level == 10); break;
            case 6: case 11: Editor(level == 6); break;
        }
    }

    /// <summary>
    /// The parent is set before localPosition so that the position is taken relative to that
    /// parent; with no position given the object sits at its parent's origin.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, Vector3 local = default)
    {
        var g = new GameObject(name);
        if (parent != null)
            g.transform.parent = parent.transform;
        g.transform.localPosition = local;
        return g;
    }

    static T Make<T>(string name, GameObject parent = null, Vector3 local = default) where T : Component, new() =>
        Obj(name, parent, local).AddComponent<T>();

    /// <summary>
    /// Unlike Make, the object is an Engine.Prefab template, outside the scene, which scripts can
    /// hold but which never runs itself.
    /// </summary>
    static T Prefab<T>(string name, GameObject parent = null) where T : Component, new() =>
        Engine.Prefab(name, parent).AddComponent<T>();

    /// <summary>
    /// The items are copied into a new list. The selection is set only when one is given, so null
    /// leaves the popup's own starting value.
    /// </summary>
    static UIPopupList Popup(string name, IEnumerable<string> items, string selection = null, GameObject receiver = null, string function = "OnSelectionChange", GameObject parent = null)
    {
        var p = Make<UIPopupList>(name, parent);
        p.items = items.ToList();
        if (selection != null)
            p.selection = selection;
        p.eventReceiver = receiver;
        p.functionName = function;
        return p;
    }

    static void MainMenu()
    {
        Make<Initialize_MainMenu>("Initialize");
        Make<FreeShot_MainMenu>("FreeShootButton");
        Make<Targets_MainMenu>("TargetsButton");
        Make<Armory_MainMenu>("ArmoryButton");
        Make<Options_MainMenu>("OptionsButton");
        Make<RateApp>("RateButton");
        Make<UpgradeApp>("UpgradeButton");
        Make<Exit_MainMenu>("ExitButton");
    }

    static void Options()
    {
        Make<Back_Options>("BackButton");
        Make<Credits>("CreditsButton");
        // OptionType sits on the popup's own object with "General" chosen, and the two empty roots
        // are the parents of the option controls made below.
        var type = Popup("OptionType", new[] { "General", "Gameplay" }, "General").gameObject.AddComponent<OptionType>();
        type.generalRoot = Obj("GeneralRoot");
        type.gameplayRoot = Obj("GameplayRoot");
        Slider<Rotation_Options>("RotationSlider", type.gameplayRoot);
        Slider<MaxShells_Options>("MaxShellsSlider", type.gameplayRoot);
        Slider<MaxZombies>("MaxZombiesSlider", type.gameplayRoot);
        Slider<ImpactDistance_Options>("ImpactDistanceSlider", type.gameplayRoot);
        Make<UICheckbox>("MuteAudio_Checkbox", type.generalRoot).gameObject.AddComponent<MuteAudio_Options>();
        Make<UICheckbox>("Tooltip_Checkbox", type.generalRoot).gameObject.AddComponent<Tooltips>();
        // The gyroscope box gets id 0 and the orientation box id 1, and each SensorOption holds
        // its own checkbox.
        for (int id = 0; id < 2; id++)
        {
            var box = Make<UICheckbox>(id == 0 ? "SensorGyroscope" : "SensorOrientation", type.generalRoot);
            var option = box.gameObject.AddComponent<SensorOption>();
            option.id = id;
            option.cbox = box;
        }
    }

    /// <summary>A slider with its label and its option script, which holds both.</summary>
    static void Slider<T>(string name, GameObject parent) where T : MonoBehaviour, new()
    {
        var label = Make<UILabel>(name, parent);
        // The label, the option script and the slider share one object. dynamic is used because T
        // is known only as a MonoBehaviour, so a T without label and slider fields fails with a
        // binder exception when the scene is built.
        dynamic option = label.gameObject.AddComponent<T>();
        option.label = label;
        option.slider = label.gameObject.AddComponent<UISlider>();
    }

    static void WeaponMenu()
    {
        var menu = Make<FreeShootMenuController>("WeaponMenu");
        menu.dmgStars = Make<UILabel>("DamageStars");
        menu.rateStars = Make<UILabel>("RateStars");
        menu.reloadStars = Make<UILabel>("ReloadStars");
        menu.recoilStars = Make<UILabel>("RecoilStars");
        menu.gunImage1 = Make<UISprite>("GunImage1");
        menu.gunImage2 = Make<UISprite>("GunImage2");
        menu.weaponTypeLabel = Make<UILabel>("WeaponTypeLabel");
        menu.weaponClass = Popup("WeaponClass", new[] { "Assault", "Handgun", "Submachine", "Shotgun", "Special" }, "Assault");
        menu.weaponType = Popup("WeaponType", new[] { "AK47", "Gewehr43", "M4 Carbine", "MP40", "P90", "SCAR", "STG", "Type95", "UMP45", "WZ96" }, "AK47");
        menu.handsType = Popup("Hands", new[] { "Right", "Left", "Dual" }, "Right");
        // The impact list starts empty but with "Normal" as its selection.
        menu.impactType = Popup("Impact", new string[0], "Normal");
        var lockControl = Make<LockControl>("LockControl");
        lockControl.lockLabel = Make<UILabel>("LockLabel").gameObject;
        lockControl.lockLabel.GetComponent<UILabel>().text = "Locked";
        lockControl.playButton = Make<Play_FSMenu>("PlayButton").gameObject;
        Make<Back_FSMenu>("BackButton");
    }

    static void TargetsMenu()
    {
        var controller = Make<Control_TM>("Controller");
        // Labels are indexed in the order of these names, so labels[0] is TotalTargets and
        // labels[8] is ZombieKills.
        controller.labels = new[] { "TotalTargets", "Success", "Shots", "Hits", "Zombies", "Signs", "Explosions", "Balloons", "ZombieKills" }
            .Select(n => Make<UILabel>(n)).ToArray();
        // Offers "Area 1" to "Area 10" with no selection given. Both popups name the controller
        // with their own function, but only the area list is stored on it.
        controller.areaList = Popup("AreaList", Enumerable.Range(1, 10).Select(i => "Area " + i), null, controller.gameObject, "OnAreaChange");
        Popup("ActionList", new[] { "Play", "Edit", "Delete", "Reset Stats" }, "Play", controller.gameObject, "OnActionTypeChange");
        Make<Go_TM>("GoButton");
        Make<Back_Options>("BackButton");
    }

    static void Camera(bool gyroscope, Vector3 position)
    {
        // The camera is tagged MainCamera. CameraControl drives it when the gyroscope is used and
        // CameraControl2 otherwise.
        var cam = Obj("Main Camera", null, position);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        if (gyroscope)
            cam.AddComponent<CameraControl>();
        else
            cam.AddComponent<CameraControl2>();
    }

    static void Game(bool gyroscope, bool targets)
    {
        Camera(gyroscope, new Vector3(0, 1.5f, 0));
        // Found by the name that Camera just gave it.
        var cam = GameObject.Find("Main Camera");
        var initial = cam.AddComponent<FSInitial_FSGame>();
        // One gun template fills every weapon slot: 10 + 10 + 6 + 5 + 4 = 35 entries, all the same
        // object.
        var gun = Engine.Prefab("Gun");
        foreach (string side in new[] { "Left", "Right" })
        {
            // Each side's gun is tagged GunLeft or GunRight and placed 0.4 to that side. Its
            // bullet spawn is 1 unit ahead and its ejector 0.2 further out.
            var g = Engine.Prefab("Gun" + side, gun);
            g.tag = "Gun" + side;
            g.transform.localPosition = new Vector3(side == "Left" ? -0.4f : 0.4f, 1.2f, 0.5f);
            Engine.Prefab("BulletSpawn" + side, g).transform.localPosition = new Vector3(0, 0, 1);
            Engine.Prefab("Ejector" + side, g).transform.localPosition = new Vector3(side == "Left" ? -0.2f : 0.2f, 0.1f, 0.3f);
        }
        initial.assaultWeapons = Enumerable.Repeat(gun, 10).ToArray();
        initial.handgunWeapons = Enumerable.Repeat(gun, 10).ToArray();
        initial.subWeapons = Enumerable.Repeat(gun, 6).ToArray();
        initial.shotgunWeapons = Enumerable.Repeat(gun, 5).ToArray();
        initial.specialWeapons = Enumerable.Repeat(gun, 4).ToArray();
        Make<HandPlay>("Hands", cam).gameObject.AddComponent<Animation>();
        Make<ReticleController>("reticlesLeft", cam, new Vector3(-0.4f, -0.3f, 0));
        Make<ReticleController>("reticlesRight", cam, new Vector3(0.4f, -0.3f, 0));

        // The seven clips are named in this order, so a clip's place in sounds follows this list.
        Make<SoundController>("SoundBox").sounds = new[] { "handgun", "submachine", "rifle", "shotgun", "rpg", "special", "reload" }
            .Select(n => new AudioClip { name = n }).ToArray();
        Make<ImpactController>("ImpactControl").impacts = Impacts();

        var left = Obj("LeftSide");
        Obj("ButtonBarLeft", left);
        var leftFire = Make<ShootLeft>("FireLeft", left);
        Make<UILabel>("AmmoTextLeft", left);
        var right = Obj("RightSide");
        var rightFire = Make<ShootRight>("FireRight", right);
        Make<UILabel>("AmmoTextRight", right);
        // The bullet and rocket rigidbodies get no gravity; the shells' rigidbodies are left as
        // created.
        var bullet = Prefab<BulletControl>("Bullet");
        bullet.gameObject.AddComponent<Rigidbody>().useGravity = false;
        var flash1 = Prefab<BurstDestroy>("Flash Small").gameObject;
        var flash2 = Prefab<BurstDestroy>("Flash Large").gameObject;
        var shells = new[] { "Shell Small", "Shell Rifle", "Shell Shotgun", "Shell Special" }.Select(n =>
        {
            var s = Prefab<ShellSound>(n);
            s.shellSound = new AudioClip { name = "shell" };
            s.gameObject.AddComponent<Rigidbody>();
            return s.gameObject;
        }).ToArray();
        var rocket = Prefab<RocketControl>("Rocket");
        rocket.gameObject.AddComponent<Rigidbody>().useGravity = false;
        Engine.Prefab("Flame", rocket.gameObject).SetActive(false);
        // Both fire buttons share the same bullet, flash, shell and rocket templates.
        leftFire.bullet = rightFire.bullet = bullet.gameObject;
        leftFire.startExplosion1 = rightFire.startExplosion1 = flash1;
        leftFire.startExplosion2 = rightFire.startExplosion2 = flash2;
        leftFire.shellTypes = rightFire.shellTypes = shells;
        leftFire.rpgRocket = rightFire.rpgRocket = rocket.gameObject;

        Make<UILabel>("Countdown").gameObject.AddComponent<StartCountdown>();
        Make<GUITexture>("Background").gameObject.AddComponent<Backgrou>();
        Make<bord>("BorderLeft", cam).type = 1;
        Make<bord>("BorderRight", cam).type = 2;

        if (targets)
        {
            // The hierarchy is Zombie > Hips > Spine > Torso or Head. That puts the tagged
            // colliders three parents below the ZombieControl: torso radius 0.6 at height 1.1,
            // head radius 0.3 at 2.
            var zombie = Prefab<ZombieControl>("Zombie").gameObject;
            var spine = Engine.Prefab("Spine", Engine.Prefab("Hips", zombie));
            var torso = Engine.Prefab("Torso", spine);
            torso.tag = "Zombie";
            torso.transform.localPosition = new Vector3(0, 1.1f, 0);
            torso.AddComponent<Collider>().radius = 0.6f;
            var head = Engine.Prefab("Head", spine);
            head.tag = "ZombieHead";
            head.transform.localPosition = new Vector3(0, 2f, 0);
            head.AddComponent<Collider>().radius = 0.3f;
            // The spawn point and the placed objects all lie about 10 units from the origin; for
            // example (5, 0, 8.7) is √(25 + 75.69) ≈ 10.03 away.
            Make<ZombieSpawn>("ZombieSpawn", null, new Vector3(-5, 0, 8.7f)).zombie = zombie;
            Placed("Target", new Vector3(0, 0, 10), 1.5f);
            Placed("Sign", new Vector3(5, 0, 8.7f), 1.5f);
            Placed("Balloon", new Vector3(-8.7f, 0, 5), 1f).AddComponent<BalloonControl>();
            Placed("Explosive", new Vector3(8.7f, 0, 5), 1.5f).AddComponent<ExplosiveControl>().explosion = Prefab<BurstDestroy>("Explosion").gameObject;
        }
    }

    static GameObject Placed(string tag, Vector3 position, float radius)
    {
        var g = Obj(tag, null, position);
        g.tag = tag;
        g.AddComponent<Collider>().radius = radius;
        return g;
    }

    /// <summary>The twenty impacts in the order ImpactController's comment gives.</summary>
    static GameObject[] Impacts()
    {
        // The four groups of four follow this class order: holes 0–3, blasts 4–7, blood 8–11,
        // smiles 12–15 and explosives 16–19.
        string[] classes = { "Handgun", "Auto", "Shotgun", "Special" };
        // The five splatters are shared by all four blood impacts.
        var splatters = Enumerable.Range(1, 5).Select(i => Prefab<BloodSplatterFalling>("Splatter " + i).gameObject).ToArray();
        var explosion = Prefab<BurstDestroy>("Explosion").gameObject;
        var impacts = new List<GameObject>();
        impacts.AddRange(classes.Select(c => Prefab<HoleController>("Hole " + c).gameObject));
        // Three blasts come from the first three classes and "Blast Special" is added on its own,
        // giving Handgun, Auto, Shotgun and Special like the other groups.
        impacts.AddRange(classes.Take(3).Select(c => Prefab<BurstDestroy>("Blast " + c).gameObject));
        impacts.Add(Prefab<BurstDestroy>("Blast Special").gameObject);
        impacts.AddRange(classes.Select(c =>
        {
            var blood = Prefab<BloodController>("Blood " + c).gameObject;
            blood.AddComponent<BloodSpawn_Zombie>().bloodSplatter = splatters;
            return blood;
        }));
        impacts.AddRange(classes.Select(c => Prefab<HoleController>("Smile " + c).gameObject));
        // Each explosive impact uses the single Explosion template made above.
        impacts.AddRange(classes.Select(c => Prefab<ExplosiveControl>("Explosive " + c)).Select(e => { e.explosion = explosion; return e.gameObject; }));
        return impacts.ToArray();
    }

    static void Editor(bool gyroscope)
    {
        Camera(gyroscope, new Vector3(0, 1, 0));
        var control = Make<Control_TE>("Controller");
        control.addBtn = Obj("AddButton");
        control.deleteBtn = Obj("DeleteButton");
        control.menuBtn = Obj("MenuButton");
        control.saveBtn = Obj("SaveButton");
        control.resetBtn = Obj("ResetButton");
        control.moveRotateBtn = Obj("MoveRotateButton");
        control.orientation = Make<Orientation_TE>("Orientation").gameObject;
        control.background = Make<GUITexture>("Background").gameObject;
        control.background.AddComponent<Backgrou>();
        control.joystickLeft = Make<EasyJoystick>("JoystickLeft");
        control.joystickRight = Make<EasyJoystick>("JoystickRight");
        // The target list starts empty with no selection and names the controller, with the
        // default OnSelectionChange function.
        control.tSelector = Popup("TargetList", new string[0], null, control.gameObject);
        control.targetDisplay = Make<UILabel>("TargetDisplay");
        // Names and tags pair by index, so "Zombie" (index 9) gets the tag "Unbreakable". Both
        // arrays hold 11 entries, and a longer names array would overrun tags.
        string[] names = { "Target 1", "Target 2", "Target 3", "Stop Sign", "Bear Xing", "Deer Xing", "Explosive", "Bottle", "Balloons", "Zombie", "Duck" };
        string[] tags = { "Target", "Target", "Target", "Sign", "Sign", "Sign", "Explosive", "Explosive", "Balloon", "Unbreakable", "Target" };
        control.targets = names.Select((n, i) =>
        {
            var t = Engine.Prefab(n);
            t.tag = tags[i];
            t.AddComponent<Collider>().radius = 1.5f;
            return t;
        }).ToArray();
        control.tIndicator = Obj("Indicator");
        // Makes the labels Tooltip1 to Tooltip8, held in that order.
        control.tooltips = Enumerable.Range(1, 8).Select(i => Make<UILabel>("Tooltip" + i)).ToArray();
        Make<UISprite>("MRBackground").spriteName = "MoveBtn";
        Make<MenuBtn_TE>("MainMenuButton");
    }
}
