/*
 * Exercises the game scene through World helpers. Gun and Scene(GameScene, n) set up a weapon and
 * the play scene, StartPlay runs before any firing, and Hold keeps an on-screen fire button
 * pressed for a number of frames. Results are read from static Globals (magazines, gun states,
 * shell lists, statistics), from objects found by name, and from Engine.log lines counted by
 * Logged, such as one Sound rifle per shot. Because Globals is static, each test sets the fields
 * it relies on before building its scene. Rpg, TargetGame and Zombie bundle the setup that several
 * tests share.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The game scene: start, shooting, impacts, target shots, zombies and leaving.</summary>
public class GameTests : World
{
    /// <summary>
    /// Looked up again on every access, so it always refers to the scene that is current.
    /// </summary>
    static GameObject FireRight => GameObject.Find("FireRight");
    /// <summary>
    /// World position of the right bullet spawn point; tests place targets and expect marks a fixed
    /// distance ahead of it.
    /// </summary>
    static Vector3 Muzzle => GameObject.Find("BulletSpawnRight").transform.position;

    static void Hold(string button, int frames)
    {
        // The button is found by name on each call, so a scene without it makes fire.transform
        // throw.
        var fire = GameObject.Find(button);
        Press(fire.transform, true);
        Engine.Frames(frames);
        Press(fire.transform, false);
    }


    [Fact]
    public void TheGameStartsWithTheChosenGunTheCountdownAndTheCameraFollowingTheGyroscope()
    {
        // The scene starts in LOADGUNS with the M4 chosen. After one frame the gun is under the
        // camera and the state has moved on to LOADDATA.
        Globals.gameState = GameState.LOADGUNS;
        Globals.currentGun = CurrentGun.M4;
        Globals.impactDistance = 20;
        Globals.rotationSpeed = 8;
        Input.gyro.attitude = Quaternion.Euler(90, 0, 0);
        GameObject cam = null, gun = Engine.Prefab("Gun");
        Scene(() =>
        {
            cam = MainCamera(new Vector3(0, 1.5f, 0));
            var initial = cam.AddComponent<FSInitial_FSGame>();
            // Only slot 2 holds a prefab, so a Gun(Clone) under the camera shows that the M4 is
            // taken from that slot.
            initial.assaultWeapons = Enumerable.Range(0, 10).Select(i => i == 2 ? gun : null).ToArray();
            cam.AddComponent<CameraControl>();
            Make<HandPlay>("Hands", cam).gameObject.AddComponent<Animation>();
            Make<ReticleController>("Reticle", cam, new Vector3(0.4f, 0, 0));
            Make<UILabel>("Countdown").gameObject.AddComponent<StartCountdown>();
        }, 4);
        Engine.Frame();
        Assert.Equal("Gun(Clone)", cam.transform.GetChild(2).gameObject.name);
        Assert.Equal(GameState.LOADDATA, Globals.gameState);
        Assert.Equal(new Vector3(0.4f, 0, 22.4f), GameObject.Find("Reticle").transform.localPosition);
        Assert.Equal(new Vector3(0, -5, 0), GameObject.Find("Hands").transform.localPosition);
        Assert.Equal("TriggerPullRight", GameObject.Find("Hands").GetComponent<Animation>().playing);
        var countdown = GameObject.Find("Countdown").GetComponent<UILabel>();
        // The countdown shows 3, 2 and 1 for 50 frames each. After 150 frames it gives way to
        // PLAY, removes itself and logs one banner move.
        Assert.Equal("3", countdown.text);
        Engine.Frames(50);
        Assert.Equal("2", countdown.text);
        Engine.Frames(50);
        Assert.Equal("1", countdown.text);
        Engine.Frames(50);
        Assert.Equal(GameState.PLAY, Globals.gameState);
        Assert.Null(GameObject.Find("Countdown"));
        Assert.Equal(1, Logged("Activity moveAdUp"));
        // With the gyroscope at Euler (90, 0, 0), the camera in play looks along +z with +y up,
        // and no missing-gyroscope activity is logged.
        Assert.Equal(new Vector3(0, 0, 1), Round(cam.transform.forward, 1));
        Assert.Equal(new Vector3(0, 1, 0), Round(cam.transform.up, 1));
        Assert.Equal(0, Logged("Activity GyroUnavailable"));
    }

    [Fact]
    public void WithoutAGyroscopeTheCameraFollowsTheOrientationSensorAndTheBordersSnapToTheCorners()
    {
        Globals.rotationSpeed = 8;
        // CameraControl2 follows the orientation reported through AndroidJavaObject rather than
        // Input.gyro.
        AndroidJavaObject.orientation = new[] { 30f, 0f, -90f };
        GameObject cam = null;
        Scene(() =>
        {
            cam = MainCamera(Vector3.zero);
            cam.AddComponent<CameraControl2>();
            Make<bord>("BorderLeft").type = 1;
            Make<bord>("BorderRight").type = 2;
        }, 9);
        Engine.Frame();
        // The two borders are mirror images: x -7.7 and 7.7, both at y -4.6 and z 8.
        Assert.Equal(new Vector3(-7.7f, -4.6f, 8), Round(GameObject.Find("BorderLeft").transform.position, 1));
        Assert.Equal(new Vector3(7.7f, -4.6f, 8), Round(GameObject.Find("BorderRight").transform.position, 1));
        Engine.Frames(100);
        // With orientation (30, 0, -90) and rotationSpeed 8, the camera's forward settles near
        // (0.5, 0, 0.9) within 100 frames.
        Assert.Equal(new Vector3(0.5f, 0, 0.9f), Round(cam.transform.forward, 1));

        // With rotationSpeed 0, a new orientation of -30 leaves the camera where it was.
        Globals.rotationSpeed = 0;
        AndroidJavaObject.orientation = new[] { -30f, 0f, -90f };
        Engine.Frames(100);
        Assert.Equal(new Vector3(0.5f, 0, 0.9f), Round(cam.transform.forward, 1));
    }

    [Fact]
    public void TheGyroscopeCameraOnADeviceWithoutOneSaysSoOnceInPlay()
    {
        // The missing gyroscope is reported only once the state is PLAY, and with exactly one log
        // line.
        SystemInfo.supportsGyroscope = false;
        Globals.gameState = GameState.LOADDATA;
        Scene(() => MainCamera(Vector3.zero).AddComponent<CameraControl>(), 6);
        Engine.Frames(3);
        Assert.Equal(0, Logged("Activity GyroUnavailable"));
        Globals.gameState = GameState.PLAY;
        Engine.Frames(3);
        Assert.Equal(1, Logged("Activity GyroUnavailable"));
    }

    [Fact]
    public void TheFireButtonFiresCountsDownFlashesEjectsShellsThatClinkAndPlaysTheGunsSound()
    {
        Gun();
        Scene(GameScene, 4);
        StartPlay();
        // Right is the default hand, so there is no left gun and no LeftSide panel.
        Assert.Null(GameObject.FindWithTag("GunLeft"));
        Assert.Null(GameObject.Find("LeftSide"));
        Hold("FireRight", 21);
        // Shots are counted by their sound lines. On the default gun, 21 held frames give 4 shots,
        // each taking one of the 30 rounds and ejecting one shell.
        int shots = Logged("Sound rifle");
        Assert.Equal(4, shots);
        Assert.Equal(30 - shots, Globals.magazineRight);
        Assert.Equal("" + (30 - shots), GameObject.Find("AmmoTextRight").GetComponent<UILabel>().text);
        Assert.NotEmpty(Named("Flash2"));
        Assert.Equal(shots, Named("Shell1").Count());
        Engine.Frames(50);
        // After 50 more frames the flashes are gone, every shell lies at y 0, and each has clinked
        // once.
        Assert.Empty(Named("Flash2"));
        Assert.All(Named("Shell1"), s => Assert.Equal(0, s.transform.position.y));
        Assert.Equal(shots, Logged("Sound shell"));
        // A further 50 frames add no clinks, so each shell sounds only once and the magazine is
        // untouched.
        Engine.Frames(50);
        Assert.Equal(shots, Logged("Sound shell"));
        Assert.Equal(30 - shots, Globals.magazineRight);
    }

    /// <summary>
    /// Each 60-frame press fires 12 shots at FULL, 3 at SEMI and 1 at SINGLE. The second press
    /// doubles the count, and the 100-round magazine is short by that total.
    /// </summary>
    [Theory]
    [InlineData(FireRate.FULL, HandState.RIGHT, 12, 24)]
    [InlineData(FireRate.SEMI, HandState.RIGHT, 3, 6)]
    [InlineData(FireRate.SEMI, HandState.LEFT, 3, 6)]
    [InlineData(FireRate.SINGLE, HandState.LEFT, 1, 2)]
    public void EachFireRateFiresItsShotsPerPressAndCountsTheMagazineDown(FireRate rate, HandState hands, int first, int second)
    {
        Gun(rate: rate, magazine: 100);
        Globals.handState = hands;
        Scene(GameScene, 4);
        StartPlay();
        // The left hand uses FireLeft and the left magazine; the right hand uses FireRight and the
        // right magazine.
        string button = hands == HandState.LEFT ? "FireLeft" : "FireRight";
        Hold(button, 60);
        Assert.Equal(first, Logged("Sound rifle"));
        Hold(button, 60);
        Assert.Equal(second, Logged("Sound rifle"));
        Assert.Equal(100 - second, hands == HandState.LEFT ? Globals.magazineLeft : Globals.magazineRight);
    }

    [Fact]
    public void AnEmptyMagazineReloadsByItselfAndTheReloadMessageReloadsAtAnyTime()
    {
        // A 3-round magazine empties during the 40-frame hold, which switches the right gun to
        // RELOADING.
        Gun(magazine: 3);
        Scene(GameScene, 4);
        StartPlay();
        var gun = GameObject.FindWithTag("GunRight").transform;
        Quaternion rest = gun.localRotation;
        Hold("FireRight", 40);
        Assert.Equal(3, Logged("Sound rifle"));
        Assert.Equal(0, Globals.magazineRight);
        Assert.Equal(GunState.RELOADING, Globals.gunStateR);
        // After 60 frames the magazine is still 0 and the gun is tilted away from rest. After 120
        // frames it is full and IDLE, and back at rest within a dot product of 0.99999.
        Engine.Frames(60);
        Assert.Equal(0, Globals.magazineRight);
        Assert.NotEqual(rest, gun.localRotation);
        Engine.Frames(60);
        Assert.Equal(3, Globals.magazineRight);
        Assert.Equal(GunState.IDLE, Globals.gunStateR);
        Assert.Equal(1, Logged("Sound reload"));
        Assert.True(Quaternion.Dot(rest, gun.localRotation) > 0.99999f);

        Hold("FireRight", 5);
        Assert.Equal(2, Globals.magazineRight);
        // Sending manualReload2 to the right fire button refills a part-used magazine from 2 to 3
        // within 130 frames and logs a second reload sound.
        Engine.Frame(() => FireRight.SendMessage("manualReload2"));
        Engine.Frames(130);
        Assert.Equal(3, Globals.magazineRight);
        Assert.Equal(2, Logged("Sound reload"));
    }

    [Theory]
    [InlineData(HandState.RIGHT, "FireRight")]
    [InlineData(HandState.LEFT, "FireLeft")]
    public void AtMostMaxShellsAreKeptTheOldestGoingFirst(HandState hands, string button)
    {
        Gun(magazine: 100);
        Globals.handState = hands;
        // With maxShells 5, two holds fire 8 rounds, 4 each, yet only 5 shells remain, and the
        // oldest shell is destroyed.
        Globals.maxShells = 5;
        Scene(GameScene, 4);
        StartPlay();
        Hold(button, 21);
        GameObject first = Globals.currentShells[0];
        Hold(button, 21);
        Assert.Equal(8, Logged("Sound rifle"));
        Assert.Equal(5, Globals.totalShells);
        Assert.Equal(5, Globals.currentShells.Count);
        Assert.Equal(5, Named("Shell1").Count());
        // The test uses == null rather than Assert.Null because a destroyed object equals null
        // only through its overloaded operator.
        Assert.True(first == null);

        // Lowering the limit to 2 trims both the list and the scene to two shells by the end of
        // the next hold.
        Globals.maxShells = 2;
        Hold(button, 21);
        Assert.Equal(2, Globals.currentShells.Count);
        Assert.Equal(2, Named("Shell1").Count());

        // A gun class without a shell prefab keeps an empty one in its place.
        Globals.gunType = GunType.SNIPER;
        Hold(button, 21);
        Assert.Empty(Named("Shell1"));
        Assert.Equal(2, Globals.currentShells.Count);
        Assert.DoesNotContain(Engine.log, l => l.Contains("Exception"));
    }

    [Fact]
    public void AMutedGunAndItsShellsMakeNoSound()
    {
        Gun();
        Globals.muteAudio = true;
        Scene(GameScene, 4);
        StartPlay();
        Hold("FireRight", 21);
        Engine.Frames(100);
        // Four shots still take 4 of the 30 rounds, but neither the gun nor the shells log any
        // Sound line.
        Assert.Equal(26, Globals.magazineRight);
        Assert.DoesNotContain(Engine.log, l => l.StartsWith("Sound"));
    }

    /// <summary>
    /// LEFT keeps only the left gun and drops the right side. DUAL keeps both guns and drops the
    /// left button bar. The left gun fires and reloads the same way in both.
    /// </summary>
    [Theory]
    [InlineData(HandState.LEFT, "GunLeft", "RightSide")]
    [InlineData(HandState.DUAL, "GunLeft", "ButtonBarLeft")]
    public void TheHandsDecideWhichGunsAndButtonsStay(HandState hands, string kept, string gone)
    {
        Gun();
        Globals.handState = hands;
        Scene(GameScene, 4);
        StartPlay();
        Assert.NotNull(GameObject.FindWithTag(kept));
        Assert.Null(GameObject.Find(gone));
        Assert.Equal(hands == HandState.DUAL, GameObject.FindWithTag("GunRight") != null);
        Hold("FireLeft", 21);
        Assert.Equal(26, Globals.magazineLeft);
        Assert.Equal("26", GameObject.Find("AmmoTextLeft").GetComponent<UILabel>().text);
        // manualReload1 refills the left magazine from 26 to 30 within 130 frames.
        Engine.Frame(() => GameObject.Find("FireLeft").SendMessage("manualReload1"));
        Engine.Frames(130);
        Assert.Equal(30, Globals.magazineLeft);
        if (hands == HandState.DUAL)
        {
            // In DUAL the right gun has its own magazine, so firing it leaves the left one at 30.
            Hold("FireRight", 21);
            Assert.Equal((30, 26), (Globals.magazineLeft, Globals.magazineRight));
        }
    }

    static string[] Marks() => Engine.Objects().Select(g => g.name).Where(n => System.Text.RegularExpressions.Regex.IsMatch(n, "^I[0-9]")).OrderBy(n => n).ToArray();

    [Fact]
    public void ABulletLeavesTheMarkOfTheImpactTypeAndGunClassAtTheImpactDistance()
    {
        Gun();
        Scene(GameScene, 4);
        StartPlay();
        Hold("FireRight", 5);
        Engine.Frames(5);
        GameObject hole = GameObject.Find("I1(Clone)");
        // The hole appears 10 units straight ahead of the muzzle and faces back, with forward (0,
        // 0, -1).
        Assert.Equal(Round(Muzzle + new Vector3(0, 0, 10), 1), Round(hole.transform.position, 1));
        Assert.Equal(new Vector3(0, 0, -1), Round(hole.transform.forward, 1));
    }

    [Theory]
    [InlineData(BulletType.NORMAL, "I0", "I1", "I2", "I3 I7")]
    [InlineData(BulletType.EXPLOSIVE, "I16 I4", "I17 I5", "I18 I6", "I19 I7")]
    [InlineData(BulletType.BLOOD, "I8", "I9", "I10", "I11 I7")]
    [InlineData(BulletType.SMILE, "I12", "I13", "I14", "I15 I7")]
    public void EachImpactTypeLeavesTheMarkOfEachGunClass(BulletType type, string handgun, string auto, string shotgun, string special)
    {
        // Each bullet starts at the origin with gravity off, and after 5 frames the distinct mark
        // names, with (Clone) removed, must match the row. SPECIAL adds I7 in every row, and
        // EXPLOSIVE pairs each mark with one of I16 to I19.
        Globals.bulletType = type;
        Globals.impactDistance = 10;
        var bullet = Prefab<BulletControl>("Bullet");
        bullet.gameObject.AddComponent<Rigidbody>().useGravity = false;
        Scene(GameScene, 4);
        var classes = new[] { GunType.HANDGUN, GunType.AUTO, GunType.SHOTGUN, GunType.SPECIAL };
        var expected = new[] { handgun, auto, shotgun, special };
        for (int i = 0; i < 4; i++)
        {
            Globals.gunType = classes[i];
            Object.Instantiate(bullet.gameObject, Vector3.zero, Quaternion.identity);
            Engine.Frames(5);
            Assert.Equal(expected[i], string.Join(" ", Marks().Select(n => n.Replace("(Clone)", "")).Distinct()));
            // The marks are destroyed and a frame is run, so each gun class starts with none.
            foreach (GameObject g in Marks().Select(GameObject.Find))
                Object.Destroy(g);
            Engine.Frame();
        }
        // SEMI leaves the handgun marks. Distinct is left out here, so any duplicate mark would
        // fail the comparison.
        Globals.gunType = GunType.SEMI;
        Object.Instantiate(bullet.gameObject, Vector3.zero, Quaternion.identity);
        Engine.Frames(5);
        Assert.Equal(handgun, string.Join(" ", Marks().Select(n => n.Replace("(Clone)", ""))));
    }

    [Fact]
    public void MarksAndEffectsExpireAndBloodSplattersFallLieAndGo()
    {
        Scene(() =>
        {
            MainCamera(Vector3.zero);
            Make<HoleController>("Hole", null, new Vector3(0, 0, 10));
            Make<BurstDestroy>("Flash");
            var splatter = Prefab<BloodSplatterFalling>("Splatter");
            Make<BloodController>("Blood", null, new Vector3(0, 2, 10)).gameObject.AddComponent<BloodSpawn_Zombie>().bloodSplatter =
                Enumerable.Repeat(splatter.gameObject, 5).ToArray();
        }, 4);
        // The flash is gone within 6 frames, and the hole faces back toward the camera.
        Engine.Frames(6);
        Assert.Null(GameObject.Find("Flash"));
        Assert.Equal(new Vector3(0, 0, -1), Round(GameObject.Find("Hole").transform.forward, 1));
        // Within 60 frames the blood has thrown five splatters, at least one already lying at y 0
        // with no parent.
        Engine.Frames(60);
        Assert.Equal(5, Named("Splatter").Count());
        Assert.Contains(Named("Splatter"), s => s.transform.position.y == 0 && s.transform.parent == null);
        // Counting from the start, the blood is gone by 306 frames, the hole between 306 and 406,
        // and every splatter by 606.
        Engine.Frames(240);
        Assert.Null(GameObject.Find("Blood"));
        Assert.NotNull(GameObject.Find("Hole"));
        Engine.Frames(100);
        Assert.Null(GameObject.Find("Hole"));
        Engine.Frames(200);
        Assert.Empty(Named("Splatter"));
    }

    static void Rpg()
    {
        // A single-shot special gun with one round, the RPG chosen and a 0.03 fire delay; every
        // RPG test starts from this.
        Gun(GunType.SPECIAL, FireRate.SINGLE, 1);
        Globals.currentGun = CurrentGun.RPG;
        Globals.fireDelay = 0.03f;
    }

    [Fact]
    public void TheRpgLaunchesItsRocketWhichLeavesItsMarkAndAReloadLoadsTheNext()
    {
        Rpg();
        Scene(GameScene, 4);
        StartPlay();
        // The loaded rocket sits under the right bullet spawn until fired. Firing unparents it,
        // switches on its first child and logs one rpg sound.
        GameObject rocket = GameObject.Find("Rocket(Clone)");
        Assert.Same(GameObject.Find("BulletSpawnRight").transform, rocket.transform.parent);
        Hold("FireRight", 3);
        Assert.Null(rocket.transform.parent);
        Assert.True(rocket.transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal(1, Logged("Sound rpg"));
        // Within 10 frames the rocket is destroyed and leaves I3 and I7, the special-class pair
        // seen in the impact test.
        Engine.Frames(10);
        Assert.True(rocket == null);
        Assert.Equal(new[] { "I3(Clone)", "I7(Clone)" }, Marks());
        // 130 frames later exactly one new rocket is loaded and the magazine is back to 1. The
        // second shot's I3 lands 10 units ahead of the muzzle position read before firing.
        Engine.Frames(130);
        Assert.Single(Named("Rocket"));
        Assert.Equal(1, Globals.magazineRight);
        Vector3 muzzle = Muzzle;
        Hold("FireRight", 3);
        Engine.Frames(10);
        Assert.Equal(Round(muzzle + new Vector3(0, 0, 10), 1), Round(Named("I3").Last().transform.position, 1));
    }

    static void TargetGame(HandState hands = HandState.RIGHT)
    {
        // Single-shot gun in the target game type, with the chosen hand, built with
        // Scene(GameScene, 5) and started with StartPlay before any shot.
        Gun(rate: FireRate.SINGLE);
        Globals.handState = hands;
        Globals.gameType = GameType.TARGETS;
        Scene(GameScene, 5);
        StartPlay();
    }

    [Fact]
    public void ATargetModeShotCountsAndLeavesTheMarkOnTheTargetHit()
    {
        TargetGame();
        // A target 10 units ahead takes the shot, counting one shot, one hit and one target. The
        // hole is parented to the target, so it moves with it.
        GameObject target = Placed("Target", Muzzle + new Vector3(0, 0, 10));
        Hold("FireRight", 5);
        Assert.Equal((1, 1, 1), (Globals.statistics.shots, Globals.statistics.hits, Globals.statistics.target));
        Assert.Same(target.transform, GameObject.Find("I1(Clone)").transform.parent);
    }

    [Fact]
    public void EachObjectHitDoesWhatItDoesAndAMissOnlyCountsTheShot()
    {
        TargetGame(HandState.LEFT);
        Vector3 ahead = GameObject.Find("BulletSpawnLeft").transform.position + new Vector3(0, 0, 10);
        // With nothing ahead, the shot is counted but no hit is.
        Hold("FireLeft", 5);
        Assert.Equal((1, 0), (Globals.statistics.shots, Globals.statistics.hits));

        // A hit balloon is destroyed.
        GameObject balloon = Placed("Balloon", ahead, 1);
        balloon.AddComponent<BalloonControl>();
        Hold("FireLeft", 5);
        Assert.True(balloon == null);
        // A sign keeps the hole parented to it. The sign is then destroyed by hand so the
        // explosive can take its place.
        GameObject sign = Placed("Sign", ahead);
        Hold("FireLeft", 5);
        Assert.Same(sign.transform, GameObject.Find("I1(Clone)").transform.parent);
        Object.Destroy(sign);
        // The explosive spawns its explosion prefab once. Across the four shots there are three
        // hits: one balloon, one sign and one explosion.
        Placed("Explosive", ahead).AddComponent<ExplosiveControl>().explosion = Prefab<BurstDestroy>("Boom").gameObject;
        Hold("FireLeft", 5);
        Assert.Single(Named("Boom"));
        Assert.Equal((4, 3, 1, 1, 1), (Globals.statistics.shots, Globals.statistics.hits, Globals.statistics.balloon,
            Globals.statistics.sign, Globals.statistics.explosion));
    }

    [Fact]
    public void InTargetModeTheRpgRocketFliesToTheHitOrExplodesOnAMiss()
    {
        Rpg();
        Globals.gameType = GameType.TARGETS;
        Scene(GameScene, 5);
        StartPlay();
        // At 20 units the rocket still exists after 4 frames and is gone by 10, counting one
        // target hit.
        GameObject target = Placed("Target", Muzzle + new Vector3(0, 0, 20));
        GameObject rocket = GameObject.Find("Rocket(Clone)");
        Hold("FireRight", 3);
        Engine.Frames(4);
        Assert.True(rocket != null);
        Engine.Frames(6);
        Assert.True(rocket == null);
        Assert.Equal(1, Globals.statistics.target);

        // With the target gone, the rocket misses and flies on, leaving no I7 mark while it
        // exists. The mark appears more than 50 units from the muzzle.
        Object.Destroy(target);
        Engine.Frames(130);
        rocket = GameObject.Find("Rocket(Clone)");
        Hold("FireRight", 3);
        Engine.Frames(20);
        Assert.True(rocket != null);
        // The loop has no frame limit and ends only once the rocket is destroyed.
        while (rocket != null)
        {
            Assert.DoesNotContain("I7(Clone)", Marks());
            Engine.Frame();
        }
        Assert.True(Vector3.Distance(Muzzle, GameObject.Find("I7(Clone)").transform.position) > 50);
    }

    static GameObject Zombie()
    {
        // Builds a zombie with Hips, then Spine, and Torso and Head under Spine. The torso sits at
        // height 1.2 with radius 0.6 and takes body hits; the head sits at 2.0 with radius 0.3 and
        // takes head hits.
        var zombie = Prefab<ZombieControl>("Zombie").gameObject;
        var spine = Engine.Prefab("Spine", Engine.Prefab("Hips", zombie));
        var torso = Engine.Prefab("Torso", spine);
        torso.tag = "Zombie";
        torso.transform.localPosition = new Vector3(0, 1.2f, 0);
        torso.AddComponent<Collider>().radius = 0.6f;
        var head = Engine.Prefab("Head", spine);
        head.tag = "ZombieHead";
        head.transform.localPosition = new Vector3(0, 2.0f, 0);
        head.AddComponent<Collider>().radius = 0.3f;
        return zombie;
    }

    [Fact]
    public void InPlayAZombieSpawnsEverySixSecondsUpToTheMaximum()
    {
        Globals.gameType = GameType.TARGETS;
        Globals.maxZombies = 2;
        Globals.gameState = GameState.LOADDATA;
        // In LOADDATA nothing spawns, even after 400 frames.
        Scene(() => Make<ZombieSpawn>("Spawn", null, new Vector3(0, 0, 10)).zombie = Zombie(), 5);
        Engine.Frames(400);
        Assert.Empty(Named("Zombie"));
        Globals.gameState = GameState.PLAY;
        // Entering PLAY spawns the first zombie within 2 frames and the second about 300 frames
        // later. With maxZombies 2, no third appears in 600 more frames.
        Engine.Frames(2);
        Assert.Single(Named("Zombie"));
        Engine.Frames(299);
        Assert.Single(Named("Zombie"));
        Engine.Frames(5);
        Assert.Equal(2, Named("Zombie").Count());
        Engine.Frames(600);
        Assert.Equal(2, Globals.totalZombies);
        Assert.Equal(2, Named("Zombie").Count());
    }

    [Fact]
    public void BodyHitsTakeTheGunsDamageAHeadShotKillsAndEachKillCountsOnceAndFreesItsPlace()
    {
        TargetGame();
        // totalZombies starts at 2, so its drop to 1 shows that a kill frees one place.
        Globals.totalZombies = 2;
        // Placed 1.2 below the muzzle, so the torso, 1.2 above the root, is straight ahead; the
        // third body shot kills it.
        Object.Instantiate(Zombie(), Muzzle + new Vector3(0, -1.2f, 10), Quaternion.identity);
        Hold("FireRight", 5);
        Hold("FireRight", 5);
        Assert.Single(Named("Zombie"));
        Hold("FireRight", 5);
        Assert.Empty(Named("Zombie"));
        Assert.Equal((3, 0, 1, 1), (Globals.statistics.zombie, Globals.statistics.zombieHead, Globals.statistics.zombieKills, Globals.totalZombies));

        // Placed 2 below the muzzle, so the head is in line. Two zombieHeadHit calls in one frame
        // count two head hits but only one kill, and totalZombies reaches 0.
        var zombie = ((GameObject)Object.Instantiate(Zombie(), Muzzle + new Vector3(0, -2f, 10), Quaternion.identity)).GetComponent<ZombieControl>();
        Engine.Frame(() =>
        {
            zombie.zombieHeadHit(Vector3.zero, null);
            zombie.zombieHeadHit(Vector3.zero, null);
        });
        Assert.Empty(Named("Zombie"));
        Assert.Equal((3, 2, 2, 0), (Globals.statistics.zombie, Globals.statistics.zombieHead, Globals.statistics.zombieKills, Globals.totalZombies));
        // A head shot by firing also kills at once, bringing head hits and kills both to 3.
        Object.Instantiate(Zombie(), Muzzle + new Vector3(0, -2f, 10), Quaternion.identity);
        Hold("FireRight", 5);
        Assert.Equal((3, 3), (Globals.statistics.zombieHead, Globals.statistics.zombieKills));
    }

    [Theory]
    [InlineData(GameType.FREESHOOT, 2)]
    [InlineData(GameType.TARGETS, 7)]
    public void TheBackKeyEndsTheGameStoresTheStatsStopsTheCameraAndOpensTheMenu(GameType type, int menu)
    {
        Gun();
        Globals.gameType = type;
        Scene(() =>
        {
            GameScene();
            Make<GUITexture>("Background").gameObject.AddComponent<Backgrou>();
        }, 5);
        StartPlay();
        var feed = (WebCamTexture)GameObject.Find("Background").GetComponent<GUITexture>().texture;
        Assert.True(feed.isPlaying);
        Globals.statistics.shots = 12;
        BackKey();
        Assert.Equal(12, PlayerPrefs.GetInt("TotalShots"));
        Assert.False(feed.isPlaying);
        Assert.Equal(5, Application.loadedLevel);
        Engine.Frame();
        Assert.Equal(menu, Application.loadedLevel);
    }

    [Fact]
    public void UnlocksAreGrantedPastTheirThresholdsOnceAndAnnounced()
    {
        // Totals of exactly 100 balloons, 100 kills and 200 hits unlock nothing, while one more of
        // each crosses the thresholds. Saving twice still logs each unlock once and stores each
        // flag as 1.
        Globals.statistics.balloon = 100;
        Globals.statistics.zombieKills = 100;
        Globals.statistics.hits = 200;
        Globals.statistics.saveGlobalStats();
        Assert.False(Globals.unlocks.smile || Globals.unlocks.rpg || Globals.unlocks.signs);
        Globals.statistics.balloon = 101;
        Globals.statistics.zombieKills = 101;
        Globals.statistics.hits = 201;
        Globals.statistics.saveGlobalStats();
        Globals.statistics.saveGlobalStats();
        Assert.True(Globals.unlocks.smile && Globals.unlocks.rpg && Globals.unlocks.signs);
        Assert.Equal(3, PlayerPrefs.GetInt("SmileUnlock") + PlayerPrefs.GetInt("RPGUnlock") + PlayerPrefs.GetInt("SignUnlock"));
        Assert.Equal(new[] { 1, 1, 1 }, new[] { "SmileUnlock", "RPGUnlock", "SignUnlock" }.Select(u => Logged("Activity " + u)));
    }
}
