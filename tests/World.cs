/*
 * Provides the base class that menu and game tests derive from, along with shared helpers for
 * building scenes and driving the engine. The constructor runs before each test and resets Engine
 * and Globals to a starting state. Scene hands a build callback to Engine.LoadLevel, so the
 * objects it makes belong to the loaded level. Make, Popup, Prefab and Placed create objects;
 * Click, Press and BackKey each run one frame with an input; Logged counts engine log lines. Gun
 * and GameScene preset the chosen weapon and the objects the fire buttons need, and StartPlay runs
 * the first frame and switches to play.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// Globals, the scene and PlayerPrefs are static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test from a clean scene, clean PlayerPrefs and the Globals a new start has.</summary>
public abstract class World
{
    /// <summary>
    /// xUnit creates a new instance for each test, so this runs before every one. Reflection sets
    /// each public static field of Globals to its type's default: 0 for numbers and enums, and null
    /// for references. A field added to Globals is therefore reset with no change here, but any
    /// field whose starting value differs from that default must be set in the lines that follow.
    /// </summary>
    protected World()
    {
        Engine.Reset();
        Engine.SceneBuilder = null;
        foreach (FieldInfo f in typeof(Globals).GetFields(BindingFlags.Public | BindingFlags.Static))
            f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
        Globals.statistics = new Stats();
        Globals.unlocks = new Unlocks();
        Globals.currentShells = new List<GameObject>();
        Globals.maxShells = 20;
        Globals.maxZombies = 5;
        Globals.justStarted = true;
        // A single camera device named back is listed.
        WebCamTexture.devices = new[] { new WebCamDevice { name = "back" } };
    }

    /// <summary>Builds a scene as a load does: every object first, then Awake.</summary>
    protected static void Scene(Action build, int level = 0)
    {
        // The builder is set only around this load and cleared afterwards, so loads a test
        // triggers later, such as from clicking Go, no longer see this callback.
        Engine.SceneBuilder = _ => build();
        Engine.LoadLevel(level);
        Engine.SceneBuilder = null;
    }

    protected static GameObject Obj(string name, GameObject parent = null, Vector3 local = default)
    {
        var g = new GameObject(name);
        // The parent is attached before localPosition is set, so the position is measured relative
        // to that parent.
        if (parent != null)
            g.transform.parent = parent.transform;
        g.transform.localPosition = local;
        return g;
    }

    protected static T Make<T>(string name, GameObject parent = null, Vector3 local = default) where T : Component, new() =>
        Obj(name, parent, local).AddComponent<T>();

    protected static T Prefab<T>(string name) where T : Component, new() => Engine.Prefab(name).AddComponent<T>();

    protected static UIPopupList Popup(string name, string selection, params string[] items)
    {
        var p = Make<UIPopupList>(name);
        // Items are set before the selection, and the selection may be null, as it is for the
        // areas popup.
        p.items = items.ToList();
        p.selection = selection;
        return p;
    }

    /// <summary>
    /// The message is sent from inside a frame, and only that one frame runs.
    /// </summary>
    protected static void Click(Component c) => Engine.Frame(() => c.SendMessage("OnClick"));
    protected static void Press(Component c, bool down) => Engine.Frame(() => c.SendMessage("OnPress", down));

    protected static void BackKey()
    {
        Engine.PressKey(KeyCode.Escape);
        Engine.Frame();
    }

    /// <summary>
    /// Only lines equal to the whole text are counted, so a line with extra words is missed; the
    /// lock test uses Contains for a partial match instead.
    /// </summary>
    protected static int Logged(string line) => Engine.log.Count(l => l == line);

    protected static GameObject Placed(string tag, Vector3 position, float radius = 1.5f)
    {
        var g = Obj(tag, null, position);
        g.tag = tag;
        // Each placed object gets a collider, with a radius of 1.5 unless one is passed.
        g.AddComponent<Collider>().radius = radius;
        return g;
    }

    protected static GameObject MainCamera(Vector3 position)
    {
        var cam = Obj("Main Camera", null, position);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        return cam;
    }

    /// <summary>
    /// The chosen gun's settings as the weapon menu writes them, here an AK47 held right.
    /// </summary>
    protected static void Gun(GunType type = GunType.AUTO, FireRate rate = FireRate.FULL, int magazine = 30)
    {
        // The defaults are the AK47 values the weapon menu test also sees, 30 rounds and a 0.06
        // fire delay; the parameters let a test change the fire mode or magazine size without
        // changing the gun.
        Globals.currentGun = CurrentGun.AK47;
        Globals.gunType = type;
        Globals.fireRate = rate;
        Globals.magazineSize = magazine;
        Globals.fireDelay = 0.06f;
        Globals.reloadDelay = 2.5f;
        Globals.recoilMultiplier = -2f;
        Globals.impactDistance = 10;
        Globals.handState = HandState.RIGHT;
        Globals.damage = 4;
    }

    /// <summary>
    /// A game scene with what the fire buttons look up: the camera with the gun spawner (orientation
    /// sensor, so FSInitial_FSGame spawns the gun), the sound box, the twenty impacts, both sides with
    /// their fire buttons and ammo labels, and the reticles.
    /// </summary>
    protected static void GameScene()
    {
        Globals.sensorOption = 1;
        var cam = MainCamera(new Vector3(0, 1.5f, 0));
        var gun = Engine.Prefab("Gun");
        // Each side gets a child of the gun prefab, tagged GunLeft or GunRight and placed 0.4 to
        // that side, with a bullet spawn one unit ahead and a shell ejector.
        foreach (string side in new[] { "Left", "Right" })
        {
            var g = Engine.Prefab("Gun" + side, gun);
            g.tag = "Gun" + side;
            g.transform.localPosition = new Vector3(side == "Left" ? -0.4f : 0.4f, 1.2f, 0.5f);
            Engine.Prefab("BulletSpawn" + side, g).transform.localPosition = new Vector3(0, 0, 1);
            Engine.Prefab("Ejector" + side, g).transform.localPosition = new Vector3(0.2f, 0.1f, 0.3f);
        }
        var initial = cam.AddComponent<FSInitial_FSGame>();
        // Every slot in every weapon array holds the same gun prefab, ten for assault and handgun
        // and six for the others, so any gun index within those sizes spawns the same object.
        initial.assaultWeapons = initial.handgunWeapons = Enumerable.Repeat(gun, 10).ToArray();
        initial.subWeapons = initial.shotgunWeapons = initial.specialWeapons = Enumerable.Repeat(gun, 6).ToArray();
        Obj("reticlesLeft", cam);
        Obj("reticlesRight", cam);
        Make<SoundController>("SoundBox").sounds = new[] { "handgun", "submachine", "rifle", "shotgun", "rpg", "special", "reload" }
            .Select(n => new AudioClip { name = n }).ToArray();
        var explosion = Prefab<BurstDestroy>("Explosion").gameObject;
        // The twenty impacts form blocks of four: 0-3 and 12-15 are holes, 4-7 bursts, 8-11 blood
        // and 16-19 explosive. For i = 13, i < 4 is false but i >= 12 && i < 16 holds, so it is a
        // hole; i = 9 reaches i < 12 and gets blood.
        Make<ImpactController>("ImpactControl").impacts = Enumerable.Range(0, 20).Select(i =>
        {
            var g = Engine.Prefab("I" + i);
            if (i < 4 || i >= 12 && i < 16) g.AddComponent<HoleController>();
            else if (i < 8) g.AddComponent<BurstDestroy>();
            else if (i < 12) g.AddComponent<BloodController>();
            else g.AddComponent<ExplosiveControl>().explosion = explosion;
            return g;
        }).ToArray();
        var left = Obj("LeftSide");
        Obj("ButtonBarLeft", left);
        var fireLeft = Make<ShootLeft>("FireLeft", left);
        Make<UILabel>("AmmoTextLeft", left);
        var right = Obj("RightSide");
        var fireRight = Make<ShootRight>("FireRight", right);
        Make<UILabel>("AmmoTextRight", right);
        var bullet = Prefab<BulletControl>("Bullet");
        // Gravity is switched off for the bullet and the rocket, so only the velocity they are
        // given moves them.
        bullet.gameObject.AddComponent<Rigidbody>().useGravity = false;
        var rocket = Prefab<RocketControl>("Rocket");
        rocket.gameObject.AddComponent<Rigidbody>().useGravity = false;
        // The rocket's flame child starts inactive.
        Engine.Prefab("Flame", rocket.gameObject).SetActive(false);
        // Four shell prefabs are made, each with its own shell sound clip and a rigidbody.
        var shells = new[] { "Shell0", "Shell1", "Shell2", "Shell3" }.Select(n =>
        {
            var s = Prefab<ShellSound>(n);
            s.shellSound = new AudioClip { name = "shell" };
            s.gameObject.AddComponent<Rigidbody>();
            return s.gameObject;
        }).ToArray();
        // ShootLeft and ShootRight are separate types that share these field names, so dynamic
        // lets one loop set both; a misspelled name would fail only at run time, with a binder
        // exception.
        foreach (dynamic fire in new object[] { fireLeft, fireRight })
        {
            fire.bullet = bullet.gameObject;
            // The flash prefabs are created again on each pass, so each side gets its own pair.
            fire.startExplosion1 = Prefab<BurstDestroy>("Flash1").gameObject;
            fire.startExplosion2 = Prefab<BurstDestroy>("Flash2").gameObject;
            fire.shellTypes = shells;
            fire.rpgRocket = rocket.gameObject;
        }
    }

    /// <summary>Runs the frame that spawns the gun and sets the fire buttons up, then plays.</summary>
    protected static void StartPlay()
    {
        // The first frame runs while gameState still has its reset value, and play starts only
        // after that frame.
        Engine.Frame();
        Globals.gameState = GameState.PLAY;
    }

    /// <summary>
    /// Each component is rounded to the given number of digits, so 0.123456 rounded to 3 digits
    /// becomes 0.123, which lets vectors be compared without float noise.
    /// </summary>
    protected static Vector3 Round(Vector3 v, int digits) =>
        new Vector3((float)Math.Round(v.x, digits), (float)Math.Round(v.y, digits), (float)Math.Round(v.z, digits));

    protected static IEnumerable<GameObject> Named(string prefix) => Engine.Objects().Where(g => g.name.StartsWith(prefix));
}
