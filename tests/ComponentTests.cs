/*
 * Each test builds a small scene inside Scene, steps it with Engine.Frame or Engine.Frames, and
 * asserts on what the component left behind. The checks cover wrapped Euler angles, Globals
 * counters, label text, and whether objects compare equal to null once destroyed. The Globals a
 * shot depends on are set before the scene is built.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Components that other scenes or callers use: Recoil, ShootButton with TargetDestroy,
/// BackgroundImg, TestCamera_TE and the balloon's rise.</summary>
public class ComponentTests : World
{
    [Fact]
    public void RecoilTiltsTheGunWhileItLastsAndEasesBack()
    {
        Recoil recoil = null;
        GameObject weapon = null;
        Scene(() =>
        {
            weapon = Obj("Weapon");
            weapon.tag = "GunRight";
            weapon.transform.localEulerAngles = new Vector3(0, 30, 0);
            recoil = Make<Recoil>("Recoil");
            recoil.id = 2;
        }, 4);
        Engine.Frame();
        recoil.recoil = 0.2f;
        for (int i = 0; i < 10; i++)
            recoil.recoiling();
        // Euler angles read back in 0..360, so a negative tilt of 5 degrees shows as 355. The
        // range 340..359 therefore asks for a tilt of 1 to 20 degrees, with the yaw of 30 left
        // untouched.
        float x = weapon.transform.localEulerAngles.x;
        Assert.InRange(x, 340f, 359f);
        Assert.Equal(30f, weapon.transform.localEulerAngles.y, 2);
        for (int i = 0; i < 300; i++)
            recoil.recoiling();
        Assert.Equal(0f, recoil.recoil);
        // Back at rest the angle may read just above 0 or just below 360, so both ends are
        // allowed.
        Assert.True(weapon.transform.localEulerAngles.x < 0.5f || weapon.transform.localEulerAngles.x > 359.5f);
    }

    [Theory]
    [InlineData(BulletType.NORMAL, true)]
    [InlineData(BulletType.NONE, false)]
    public void AShootButtonShotDestroysATargetUnlessNoBulletTypeIsSet(BulletType type, bool destroyed)
    {
        Globals.gameType = GameType.TARGETS;
        Globals.handState = HandState.RIGHT;
        Globals.bulletType = type;
        Globals.fireRate = FireRate.SINGLE;
        Globals.magazineSize = 5;
        Globals.fireDelay = 0.06f;
        ShootButton button = null;
        GameObject target = null;
        Scene(() =>
        {
            var gun = Obj("Gun", null, new Vector3(0, 1, 0));
            gun.tag = "GunRight";
            Obj("BulletSpawnRight", gun);
            button = Make<ShootButton>("Button", Obj("RightSide"));
            button.id = 2;
            Make<UILabel>("AmmoTextRight");
            button.startExplosion = Engine.Prefab("Flash");
            button.normal = Engine.Prefab("Hole");
            target = Placed("Target", new Vector3(0, 1, 10));
            target.AddComponent<TargetDestroy>();
        }, 5);
        Press(button, true);
        Engine.Frames(5);
        Press(button, false);
        // Five frames held in single fire still take one round, so the magazine of 5 ends at 4.
        Assert.Equal(4, Globals.magazineRight);
        Assert.Equal("4", GameObject.Find("AmmoTextRight").GetComponent<UILabel>().text);
        // Object == treats a destroyed object as null, so the kept reference compares equal to
        // null once the target is destroyed.
        Assert.Equal(destroyed, target == null);
        // Instantiate appends (Clone) to the copied object's name, which is how the bullet hole is
        // found.
        Assert.Equal(type == BulletType.NORMAL, GameObject.Find("Hole(Clone)") != null);
    }

    [Fact]
    public void TheBackgroundImageShowsTheCameraFeed()
    {
        GUITexture screen = null;
        Scene(() =>
        {
            screen = Make<GUITexture>("Background");
            screen.gameObject.AddComponent<BackgroundImg>();
        });
        Engine.Frame();
        Assert.True(((WebCamTexture)screen.texture).isPlaying);
        // A WebCamTexture takes its name from the device name, so this checks which camera was
        // opened.
        Assert.Equal("back", screen.texture.name);
    }

    [Fact]
    public void TheTestCameraTurnsWithTheSticksPastTheirThreshold()
    {
        TestCamera_TE cam = null;
        Scene(() =>
        {
            cam = Make<TestCamera_TE>("Camera");
            cam.joystickLeft = Make<EasyJoystick>("Left");
            cam.joystickRight = Make<EasyJoystick>("Right");
        });
        cam.joystickLeft.JoystickAxis = new Vector2(0.8f, 0);
        Engine.Frames(10);
        // At 0.8 nothing turns, while 0.9 below turns 20 degrees in ten frames, so the stick
        // threshold lies between the two.
        Assert.Equal(0f, cam.transform.eulerAngles.y);
        cam.joystickLeft.JoystickAxis = new Vector2(0.9f, 0);
        Engine.Frames(10);
        Assert.Equal(20f, cam.transform.eulerAngles.y, 2);
        cam.joystickLeft.JoystickAxis = new Vector2(0, 0);
        cam.joystickRight.JoystickAxis = new Vector2(-1, 0);
        Engine.Frames(10);
        // The right stick at -1 turns about z by minus 20 degrees, which eulerAngles wraps to 340.
        Assert.Equal(340f, cam.transform.eulerAngles.z, 2);
    }

    [Fact]
    public void ABalloonRisesFourUnitsASecondAndGoesAboveFifty()
    {
        Scene(() => Make<BalloonControl>("Balloon"));
        Engine.Frames(50);
        // Fifty frames of the fixed 0.02 s deltaTime make one second, so a height of 4 is the rise
        // per second.
        Assert.Equal(4f, GameObject.Find("Balloon").transform.position.y, 2);
        Engine.Frames(580);
        // Starting from 0, 630 frames in all make 12.6 s and about 50.4 units, just past 50, by
        // which point the balloon is gone.
        Assert.Null(GameObject.Find("Balloon"));
    }
}
