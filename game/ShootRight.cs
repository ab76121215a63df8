/*
 * Runs the right-hand gun. During LOADDATA it sets up the scene once. During PLAY, each physics
 * step, it fires while its button is held and the fire delay has run out, reloads when
 * Globals.magazineRight reaches zero, and animates recoil and reloading by lerping the gun's local
 * rotation. In FREESHOOT a shot spawns a bullet or launches a rocket; in TARGETS it raycasts, and
 * hits update Globals.statistics and get an impact from ImpactController. isReloading and
 * isRecoiling are phase counters that reloadStart and recoilStart advance one stage per call.
 */
using UnityEngine;

public class ShootRight : MonoBehaviour {
    public GameObject bullet;
    public GameObject startExplosion1;
    public GameObject startExplosion2;
    public GameObject blood;
    public GameObject explosion;
    public GameObject normal;
    /// <summary>
    /// Shell prefabs: handgun and semi 0, auto 1, shotgun 2, special 3.
    /// </summary>
    public GameObject[] shellTypes;

    public GameObject rpgRocket;
    /// <summary>
    /// Makes initialize run only on the first LOADDATA step.
    /// </summary>
    private bool loadData = true;
    private bool isShooting;
    /// <summary>
    /// Reload phase: 0 idle, 1 waiting to start, 2 lowering the gun, 3 pause, 4 raising it, 5
    /// finished animating while reloadTimer runs out.
    /// </summary>
    private int isReloading;
    private float reloadHelper;
    /// <summary>
    /// Recoil phase: 0 idle, 1 kicking toward rendRotation, 2 returning to startRotation.
    /// </summary>
    private int isRecoiling;
    private float recoilHelper;

    private GameObject muzzle;
    private GameObject gun;
    private GameObject ejector;
    private UILabel ammoDisplay;

    /// <summary>
    /// Seconds until the next shot may fire; each shot sets it back to Globals.fireDelay.
    /// </summary>
    private float fRate;
    private float reloadTimer;
    /// <summary>
    /// Shots in the current press, used to cap SEMI at three and SINGLE at one.
    /// </summary>
    private int shotCount;
    /// <summary>
    /// Lerp speed shared by the reload and recoil animations. Each sets it in its first phase,
    /// which is why the reload waits for the recoil to finish before starting.
    /// </summary>
    private float rate;

    /// <summary>
    /// Rest pose, the 20 degree reload tilt, and the recoil tilt of Globals.recoilMultiplier
    /// degrees, all about the gun's local x axis.
    /// </summary>
    private Quaternion startRotation;
    private Quaternion endRotation;
    private Quaternion rendRotation;

    private GameObject currentRocket;

    private SoundController soundBox;
    private ImpactController impactController;

    /// <summary>
    /// Finds the sound and impact helpers by object name; if either object is missing from the
    /// scene, GetComponent is called on null and throws.
    /// </summary>
    void Start () {

        Globals.magazineRight = Globals.magazineSize;
        Globals.gunStateR = GunState.IDLE;

        soundBox = GameObject.Find ("SoundBox").GetComponent<SoundController>();

        impactController = GameObject.Find ("ImpactControl").GetComponent<ImpactController>();

    }
    /// <summary>
    /// Uses Globals.handState: RIGHT removes the left gun and the LeftSide object, and DUAL removes
    /// only the left button bar. It must run before PLAY, because handlePlay uses the gun, muzzle
    /// and ammoDisplay found here.
    /// </summary>
    private void initialize() {

        //adjust for handstate
        if(Globals.handState == HandState.RIGHT) {
            GameObject destroy = GameObject.FindWithTag("GunLeft");
            Object.Destroy(destroy);
            destroy = GameObject.Find("LeftSide");
            Object.Destroy(destroy);
        } else if(Globals.handState == HandState.DUAL) {
            Object.Destroy(GameObject.Find("ButtonBarLeft"));
        }

        gun = GameObject.FindWithTag("GunRight");
        ammoDisplay = GameObject.Find ("AmmoTextRight").GetComponent<UILabel>();
        muzzle = GameObject.Find ("BulletSpawnRight");
        ejector = GameObject.Find ("EjectorRight");
        Globals.magazineRight = Globals.magazineSize;
        ammoDisplay.text = "" + Globals.magazineRight;
        fRate = Globals.fireDelay;
        isShooting = false;
        isReloading = 0;
        isRecoiling = 0;
        reloadTimer = Globals.reloadDelay;
        shotCount = 0;

        startRotation = gun.transform.localRotation;
        endRotation = startRotation * Quaternion.Euler(new Vector3(20,0,0));
        rendRotation = startRotation * Quaternion.Euler(new Vector3(Globals.recoilMultiplier,0,0));

        // With the RPG, a rocket is parked on the muzzle; fireBullet launches it and the reload
        // sequence parks the next one.
        if(Globals.currentGun == CurrentGun.RPG) {
            currentRocket = Object.Instantiate(rpgRocket, muzzle.transform.position, muzzle.transform.rotation) as GameObject;
            currentRocket.transform.parent = muzzle.transform;
        }

        GameObject sight = GameObject.Find("reticlesRight");
        // The reticle sits at impactDistance plus 2.4 along its local z, 0.1 short of the distance
        // at which bullets and rockets are removed.
        sight.transform.localPosition = new Vector3(sight.transform.localPosition.x, sight.transform.localPosition.y, Globals.impactDistance+2.4f);

    }
    /// <summary>
    /// A physics-step update, so the timers below advance by the fixed step; states other than
    /// LOADDATA and PLAY do nothing here.
    /// </summary>
    private void FixedUpdate () {

        switch (Globals.gameState) {

            case GameState.LOADDATA:

                if(loadData == true) {
                    loadData = false;
                    initialize();
                }

                break;

            case GameState.PLAY :

                handlePlay();
                break;
        }
    }

    private void handlePlay() {

        // The fire check runs only once fRate is already below zero, so a shot comes on the step
        // after the countdown passes zero. checkReload follows so that the shot that empties the
        // magazine starts the reload in the same step.
        if(isShooting == true && isReloading == 0 &&  fRate < 0) {

            checkRate();
            checkReload();

        } else if(isShooting == true && isReloading == 0) {

            // fRate counts down only while the button is held. Releasing pauses it, and a new
            // press waits out whatever remained; initialize sets it to fireDelay, so even the
            // first shot waits.
            fRate -= Time.deltaTime;

        } else if(isReloading != 0){

            reloadTimer -= Time.deltaTime;

            if(isReloading > 0) {
                reloadStart();
            }
            // Finishing depends only on the timer: whatever animation phase has been reached, the
            // magazine is refilled and the gun returns to IDLE.
            if(reloadTimer < 0) {

                isReloading = 0;
                shotCount = 0;
                Globals.magazineRight = Globals.magazineSize;
                Globals.gunStateR = GunState.IDLE;
            }
        }

        // Recoil advances every step, whether or not the button is held or a reload is under way.
        if(isRecoiling != 0) {
           recoilStart();
        }

        ammoDisplay.text = "" + Globals.magazineRight;
    }

    /// <summary>
    /// Starts the reload at phase 1 with a full timer. Unlike checkReload, it skips the
    /// empty-magazine check and does not set the RELOADING gun state.
    /// </summary>
    private void manualReload2() {
        isReloading = 1;
        reloadTimer = Globals.reloadDelay;
        reloadStart();
    }

    /// <summary>
    /// Receives the press state of this object's button, and isShooting follows it directly.
    /// </summary>
    private void OnPress(bool isDown) {

        isShooting = isDown;

        //reset shot count on release of button
        if(isShooting == false && isReloading == 0) {
            // Clearing shotCount on release is what lets SEMI and SINGLE fire again; during a
            // reload it is left alone, and the reload clears it when it finishes.
            shotCount = 0;
        }
    }
    /// <summary>
    /// Decides whether this ready step fires. FULL fires every time, SINGLE once per press, and
    /// SEMI up to three per press: holding gives shots 1, 2 and 3, then nothing until release. When
    /// no shot fires, fRate stays below zero, so the check repeats every step.
    /// </summary>
    private void checkRate() {

        switch (Globals.fireRate) {

            case FireRate.FULL :
                shotCount++;
                Globals.magazineRight--;
                fireBullet();

                break;

            case FireRate.SEMI :
                //semi auto only shoot 3 round burst
                if(shotCount < 3) {
                    shotCount++;
                    Globals.magazineRight--;
                    fireBullet();
                }

                break;

            case FireRate.SINGLE :
                //single only fires one bullet per click
                if(shotCount == 0) {
                    shotCount++;
                    Globals.magazineRight--;
                    fireBullet();
                }

                break;
        }
    }

    private void checkReload() {
        // Testing RELOADING keeps a later empty-magazine check from restarting a reload already
        // running.
        if(Globals.magazineRight <= 0 && Globals.gunStateR != GunState.RELOADING) {
            Globals.gunStateR = GunState.RELOADING;
            isReloading = 1;
            reload();
        }
    }

    private void reload() {
        reloadTimer = Globals.reloadDelay;
        reloadStart();
    }

    private void fireBullet() {

        // Game types other than FREESHOOT and TARGETS send no projectile, but the flash, shell,
        // sound and recoil below still happen.
        switch (Globals.gameType) {

            case GameType.FREESHOOT :

                if(Globals.currentGun == CurrentGun.RPG) {
                    currentRocket.GetComponent<RocketControl>().activateRocket();
                } else {
                    Object.Instantiate(bullet, muzzle.transform.position, muzzle.transform.rotation);
                }

                break;

            case GameType.TARGETS :

                shootTarget();

                break;

        }

        GameObject go;

        // AUTO, SHOTGUN, SNIPER and SPECIAL get the second flash, and all other types the first.
        // The flash is parented to the muzzle so it moves with the gun.
        switch (Globals.gunType) {

            case GunType.AUTO:
            case GunType.SHOTGUN:
            case GunType.SNIPER:
            case GunType.SPECIAL:
                go = Object.Instantiate(startExplosion2, muzzle.transform.position, muzzle.transform.rotation) as GameObject; break;
            default:
                go = Object.Instantiate(startExplosion1, muzzle.transform.position, muzzle.transform.rotation) as GameObject; break;
        }
        go.transform.parent = muzzle.transform;

        fRate = Globals.fireDelay;

        ejectShell();

        // A recoil already in progress is left to finish rather than restarted.
        if(isRecoiling == 0) {
            recoilStart();
        }

    }

    /// <summary>
    /// Plays the shot sound and spawns a shell for the gun type. Types with no case, such as
    /// SNIPER, get no sound and an empty placeholder object.
    /// </summary>
    private void ejectShell() {

        GameObject shell;
        switch (Globals.gunType) {

            case GunType.HANDGUN:
                soundBox.handgunShot(muzzle.transform.position);
                shell = Object.Instantiate(shellTypes[0], ejector.transform.position, gun.transform.rotation) as GameObject;
                break;
            case GunType.SEMI:
                soundBox.submachineShot(muzzle.transform.position);
                shell = Object.Instantiate(shellTypes[0], ejector.transform.position, gun.transform.rotation) as GameObject;
                break;
            case GunType.AUTO:
                soundBox.rifleShot(muzzle.transform.position);
                shell = Object.Instantiate(shellTypes[1], ejector.transform.position, gun.transform.rotation) as GameObject;
                break;
            case GunType.SHOTGUN:
                soundBox.shotgunShot(muzzle.transform.position);
                shell = Object.Instantiate(shellTypes[2], ejector.transform.position, gun.transform.rotation) as GameObject;
                break;
            case GunType.SPECIAL:
                soundBox.specialShot(muzzle.transform.position);
                shell = Object.Instantiate(shellTypes[3], ejector.transform.position, gun.transform.rotation) as GameObject;
                break;

            default:
                shell = new GameObject();
                break;
        }

        // Random.Range with int arguments returns 0 to 63, used as the spin strength about the
        // ejector's negated up axis.
        float rand = Random.Range(0, 64);
        // Types without a shell prefab get an empty object, which has no rigidbody to push.
        if(shell.rigidbody != null) {
            shell.rigidbody.AddForce(ejector.transform.right*1.5f, ForceMode.Impulse);
            shell.rigidbody.AddTorque(ejector.transform.up*-rand, ForceMode.Impulse);
        }
        // The shell list is a first-in, first-out cap: with maxShells 30, the 31st shell destroys
        // and removes the oldest one.
        Globals.currentShells.Add(shell);
        Globals.totalShells++;

        while(Globals.totalShells > Globals.maxShells) {
            Object.Destroy(Globals.currentShells[0]);
            Globals.currentShells.RemoveAt(0);
            Globals.totalShells--;
        }
    }

    private void shootTarget() {

        // Every shot counts, and any collider hit counts as a hit even if its tag matches no case
        // below.
        Globals.statistics.shots++;
        RaycastHit hit;

        if(Physics.Raycast(muzzle.transform.position, muzzle.transform.forward, out hit)) {
            Globals.statistics.hits++;

            if(Globals.currentGun == CurrentGun.RPG) {
                currentRocket.GetComponent<RocketControl>().activateRocketExplode(hit.point);
            }

            //Check what has been hit
            switch(hit.collider.tag){
                case "Zombie" :
                    // Zombie colliders sit three levels below the object holding ZombieControl.
                    // The impact is spawned and parented before the zombie reacts to the hit.
                    ZombieControl zObj = hit.collider.transform.parent.parent.parent.gameObject.GetComponent<ZombieControl>();
                    launchExplosion(hit.point, hit.collider.transform);
                    zObj.zombieHit(hit.point, hit.collider.gameObject);
                    break;

                case "ZombieHead" :
                    ZombieControl zObj1 = hit.collider.transform.parent.parent.parent.gameObject.GetComponent<ZombieControl>();
                    launchExplosion(hit.point, hit.collider.transform);
                    zObj1.zombieHeadHit(hit.point, hit.collider.gameObject);
                    break;

                // Balloons and explosives get no impact effect here; their own controllers handle
                // destruction.
                case "Balloon" :
                    Globals.statistics.balloon++;
                    BalloonControl bControl = hit.collider.gameObject.GetComponent<BalloonControl>();
                    bControl.destroyObject();
                    break;

                case "Explosive" :
                    Globals.statistics.explosion++;
                    ExplosiveControl eControl = hit.collider.gameObject.GetComponent<ExplosiveControl>();
                    eControl.destroyObject(hit.point);
                    break;

                case "Target" :
                    Globals.statistics.target++;
                    launchExplosion(hit.point, hit.collider.transform);
                    break;

                 case "Sign" :
                    Globals.statistics.sign++;
                    launchExplosion(hit.point, hit.collider.transform);
                    break;
            }
        } else {

            //if rocket launcher then detonate
            if(Globals.currentGun == CurrentGun.RPG) {
                // On a miss the rocket flies on and explodes 50 units out.
                currentRocket.GetComponent<RocketControl>().activateRocketMiss();
            }
        }
    }

    /// <summary>
    /// Spawns the impact for Globals.bulletType at the hit point and parents it to the hit
    /// collider's transform, so the mark moves with the object.
    /// </summary>
    private void launchExplosion(Vector3 pos, Transform hitObject) {
        GameObject impact;

        switch (Globals.bulletType) {
            case BulletType.NORMAL :
                impact = impactController.holeImpact(pos);
                break;

            case BulletType.BLOOD :
                impact = impactController.bloodImpact(pos);
                break;

            case BulletType.EXPLOSIVE :
                impact = impactController.explosiveImpact(pos);
                break;

            case BulletType.SMILE :
                impact = impactController.smileImpact(pos);
                break;

            default :
                impact = impactController.holeImpact(pos);
                break;
        }

        impact.transform.parent = hitObject;
    }
    /// <summary>
    /// Called each step while reloading; it advances at most one phase per call.
    /// </summary>
    private void reloadStart() {

        //Rotate gun down
        if(isReloading == 1 && isRecoiling == 0) {
            // rate is 4 divided by the time left, so lowering lasts a quarter of it. With
            // reloadDelay 2 and no recoil to wait for, rate is 2 and lowering ends after 0.5 s
            // with 1.5 s left. The pause is then two thirds of that, 1.0 s, and raising at rate 2
            // takes the last 0.5 s as the timer expires.
            rate = 1/(reloadTimer/4);
            reloadHelper = 0.0f;
            isReloading++;
        } else if(isReloading == 2) {
            reloadHelper += Time.deltaTime*rate;
            gun.transform.localRotation = Quaternion.Lerp(startRotation, endRotation, reloadHelper);
            // Lowering also stops once half of reloadDelay remains, which matters when a recoil
            // held phase 1 back and left less time.
            if(reloadHelper >= 1 || reloadTimer <= Globals.reloadDelay/2) {
                    reloadHelper = (reloadTimer/3)*2;
                    isReloading++;
                    gun.transform.localRotation = endRotation;


                    // The next RPG rocket is parked on the muzzle while the gun is lowered.
                    if(Globals.currentGun == CurrentGun.RPG) {
                        currentRocket = Object.Instantiate(rpgRocket, muzzle.transform.position, muzzle.transform.rotation) as GameObject;
                        currentRocket.transform.parent = muzzle.transform;
                    }
                }
            }
        //pause for reload
        else if (isReloading == 3) {
            reloadHelper -= Time.deltaTime;
            if(reloadHelper < 0) {
                reloadHelper = 0.0f;
                isReloading++;
                // The reload sound plays as the pause ends, just before the gun comes back up.
                soundBox.reloadClip(gun.transform.position);
            }
        } else if (isReloading == 4) {
            //bring gun back to center
            reloadHelper += Time.deltaTime*rate;
            gun.transform.localRotation = Quaternion.Lerp(endRotation, startRotation, reloadHelper);
            if(reloadHelper >= 1) {
                reloadHelper = 0.0f;
                isReloading++;
                gun.transform.localRotation = startRotation;
            }
        }
    }

    private void recoilStart(){

        //Phase 1 rotate gun away from each other a small amount to signify recoil
        if(isRecoiling == 0) {
            // rate is 0.9 divided by fireDelay, so each half of the kick takes fireDelay divided
            // by 0.9. With fireDelay 0.1, rate is 9 and the whole recoil takes about 0.22 s,
            // spanning more than one shot at full auto.
            rate = 1/Globals.fireDelay*0.9f;
            recoilHelper= 0.0f;
            isRecoiling++;
        } else if(isRecoiling == 1) {
            recoilHelper += Time.deltaTime * rate;
            gun.transform.localRotation = Quaternion.Lerp(startRotation, rendRotation, recoilHelper);
            if(recoilHelper >= 1) {
                recoilHelper = 0.0f;
                isRecoiling++;
            }
            //rotate back
        } else if(isRecoiling == 2) {
            recoilHelper += Time.deltaTime * rate;
            gun.transform.localRotation = Quaternion.Lerp(rendRotation, startRotation, recoilHelper);
            if(recoilHelper >= 1) {
                recoilHelper = 0.0f;
                isRecoiling = 0;
                // The gun is snapped exactly to the rest pose once the return lerp completes.
                gun.transform.localRotation = startRotation;
            }
        }
    }
}
