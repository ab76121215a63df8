/*
 * Runs the left gun. Start fills the left magazine and finds the sound and impact controllers. The
 * first FixedUpdate in LOADDATA binds the gun, muzzle, ejector and label once, and each
 * FixedUpdate in PLAY runs handlePlay. A held press counts down the fire delay, checkRate spends a
 * round, and fireBullet launches a bullet, rocket or raycast, shows a flash, ejects a shell and
 * starts recoil. An empty magazine sets gunStateL to RELOADING and runs a timed tilt-and-return
 * reload.
 */
using UnityEngine;


public class ShootLeft : MonoBehaviour 
{
	public GameObject bullet;
	public GameObject startExplosion1;
	public GameObject startExplosion2;
	public GameObject blood;
	public GameObject explosion;
	public GameObject normal;
	/// <summary>
	/// Indexed by gun type in ejectShell: 0 for HANDGUN and SEMI, 1 for AUTO, 2 for SHOTGUN and 3
	/// for SPECIAL, so at least four entries are needed.
	/// </summary>
	public GameObject[] shellTypes;
	
	public GameObject rpgRocket;
	
	bool isShooting;
	/// <summary>
	/// Reload phase: 0 idle, 1 waiting for recoil, 2 tilting, 3 holding, 4 tilting back, 5 done
	/// until reloadTimer expires.
	/// </summary>
	int isReloading;
	float reloadHelper;
	
	int isRecoiling;
	float recoilHelper;
	
	GameObject muzzle;
	GameObject gun;
	GameObject ejector;
	UILabel ammoDisplay;
	
	float fRate;
	float reloadTimer;
	int shotCount;
	
	/// <summary>
	/// Shared by reload and recoil; reload waits for recoil to end, and no shot fires mid-reload.
	/// </summary>
	float rate;
	
	Quaternion startRotation;
	Quaternion endRotation;
	Quaternion rendRotation;

	//rpg stuff
	GameObject currentRocket;
	
	SoundController soundBox;
	ImpactController impactController;

	bool loadData = true;

	
	// Use this for initialization
	void Start () 
	{
		Globals.magazineLeft = Globals.magazineSize;
		Globals.gunStateL = GunState.IDLE;
		
		soundBox = GameObject.Find("SoundBox").GetComponent<SoundController>();

		impactController = GameObject.Find("ImpactControl").GetComponent<ImpactController>();
	}
	
	void initialize()
	{
		if (Globals.handState == HandState.LEFT)
		{
			gun = GameObject.FindWithTag("GunRight");
			Destroy(gun);
			gun = GameObject.Find("RightSide");
			Destroy(gun);
		}
		
		gun = GameObject.FindWithTag("GunLeft");
		ammoDisplay = GameObject.Find("AmmoTextLeft").GetComponent<UILabel>();
		muzzle = GameObject.Find("BulletSpawnLeft");
		ejector = GameObject.Find("EjectorLeft");
		
		Globals.magazineLeft = Globals.magazineSize;
		ammoDisplay.text = "" + Globals.magazineLeft;
		
		fRate = Globals.fireDelay;
		isShooting = false;
		isReloading = 0;
		isRecoiling = 0;
		reloadTimer = Globals.reloadDelay;
		shotCount = 0;
		
		startRotation = gun.transform.localRotation;
		endRotation = startRotation * Quaternion.Euler(new Vector3(20, 0, 0));
		rendRotation = startRotation * Quaternion.Euler(new Vector3(Globals.recoilMultiplier, 0, 0));
		
		if (Globals.currentGun == CurrentGun.RPG )
		{
			currentRocket = (GameObject) Instantiate(rpgRocket, muzzle.transform.position, muzzle.transform.rotation);
			currentRocket.transform.parent = muzzle.transform;
		}
		GameObject aimReticle = GameObject.Find ("reticlesLeft");
		aimReticle.transform.localPosition = new Vector3(aimReticle.transform.localPosition.x, aimReticle.transform.localPosition.y, Globals.impactDistance+2.4f);
	}

	/// <summary>
	/// handlePlay reads fields that initialize sets, so LOADDATA must come before PLAY.
	/// Time.deltaTime read here returns the fixed timestep.
	/// </summary>
	void FixedUpdate()
	{
		switch(Globals.gameState)
		{
		case GameState.LOADDATA:
			if(loadData)
			{
				loadData = false;
				initialize();
			}
			break;
			
		case GameState.PLAY:
		        handlePlay();
			break;
		}
	}

	void handlePlay()
	{

		// checkReload follows checkRate, so the emptying shot starts the reload in the same step.
		// A blocked SEMI or SINGLE shot leaves fRate negative and is retried.
		if ( isShooting && isReloading == 0 && fRate < 0 )
		{
			checkRate();
			checkReload();
		}
		else if (isShooting && isReloading == 0)
		{
			fRate -= Time.deltaTime;
		}
		else if (isReloading > 0)
		{
			reloadTimer -= Time.deltaTime;
			if (isReloading > 0)
			{
				reloadStart();
			}
			// Only timer expiry refills the magazine and returns gunStateL to IDLE; the animation
			// idles in phase 5 until then.
			if (reloadTimer < 0)
			{
				isReloading = 0;
				shotCount = 0;
				Globals.magazineLeft = Globals.magazineSize;
				Globals.gunStateL = GunState.IDLE;
			}
		}
		
		if (isRecoiling != 0)
		{
			recoilStart();
		}
					
		ammoDisplay.text = "" + Globals.magazineLeft;
	}
	
	void manualReload1()
	{
		Globals.gunStateL = GunState.RELOADING;
		isReloading = 1;	
		reloadTimer = Globals.reloadDelay;
		reloadStart();
	}
	
	void OnPress(bool isDown)
	{
		isShooting = isDown;
		// Releasing re-arms SEMI (three-shot cap) and SINGLE by clearing shotCount; during a
		// reload the refill clears it instead.
		if (isShooting == false && isReloading == 0)
		{
			shotCount = 0;	
		}
	}
	
	void checkRate()
	{
		switch (Globals.fireRate)
		{
		case FireRate.FULL:
			shotCount++;
			Globals.magazineLeft--;
			fireBullet();
			break;
		case FireRate.SEMI:
			if (shotCount < 3)
			{
				shotCount++;
				Globals.magazineLeft--;
				fireBullet();
			}
			break;
		case FireRate.SINGLE:
			if (shotCount == 0)
			{
				shotCount++;
				Globals.magazineLeft--;
				fireBullet();
			}
			break;
		}
	}
	
	void checkReload()
	{
		if ( Globals.magazineLeft <= 0 && Globals.gunStateL != GunState.RELOADING)
		{
			Globals.gunStateL = GunState.RELOADING;
			isReloading = 1;
			reload();
		}
	}
	
	void reload()
	{
		reloadTimer = Globals.reloadDelay;
		reloadStart();
	}
	
	void fireBullet()
	{
		switch (Globals.gameType)
		{
		case GameType.FREESHOOT:
			// An RPG fires the rocket already sitting at the muzzle instead of spawning a bullet.
			if (Globals.currentGun == CurrentGun.RPG)
			{
				currentRocket.GetComponent<RocketControl>().activateRocket();
			}
			else
				Instantiate(bullet, muzzle.transform.position, muzzle.transform.rotation);	
			break;
		case GameType.TARGETS:
			shootTarget();
			break;
		}
		
		GameObject go;
		// AUTO, SHOTGUN, SNIPER and SPECIAL use the second flash prefab; every other gun type uses
		// the first.
		switch(Globals.gunType)
		{
		case GunType.AUTO:
		case GunType.SHOTGUN:
		case GunType.SNIPER:
		case GunType.SPECIAL:
			go = (GameObject) Instantiate(startExplosion2, muzzle.transform.position, muzzle.transform.rotation);
			break;
		default:
			go = (GameObject) Instantiate(startExplosion1, muzzle.transform.position, muzzle.transform.rotation);
			break;
		}
		go.transform.parent = muzzle.transform;
		fRate = Globals.fireDelay;
		
		
		
		ejectShell();
		if (isRecoiling == 0)
		{
			recoilStart();
		}
	}
	
	/// <summary>
	/// Plays the shot sound and spawns the shell at the ejector, oriented like the gun. Types that
	/// fall to the default, such as SNIPER, get no sound here.
	/// </summary>
	void ejectShell()
	{
		GameObject shell;
		switch (Globals.gunType)
		{
		case GunType.HANDGUN:
			soundBox.handgunShot(muzzle.transform.position);
			shell = (GameObject) Instantiate(shellTypes[0], ejector.transform.position, gun.transform.rotation);
			break;
		case GunType.SEMI:
			soundBox.submachineShot(muzzle.transform.position);
			shell = (GameObject) Instantiate(shellTypes[0], ejector.transform.position, gun.transform.rotation);
			break;
		case GunType.AUTO:
			soundBox.rifleShot(muzzle.transform.position);
			shell = (GameObject) Instantiate(shellTypes[1], ejector.transform.position, gun.transform.rotation);
			break;
		case GunType.SHOTGUN:
			soundBox.shotgunShot(muzzle.transform.position);
			shell = (GameObject) Instantiate(shellTypes[2], ejector.transform.position, gun.transform.rotation);
			break;
		case GunType.SPECIAL:
			soundBox.specialShot(muzzle.transform.position);
			shell = (GameObject) Instantiate(shellTypes[3], ejector.transform.position, gun.transform.rotation);
			break;
		default:
			// Types without a shell prefab get an empty object, which has no rigidbody to push.
			shell = new GameObject();
			break;
		}

		// Integer arguments make Random.Range return 0 to 63, with 64 excluded; the value sets the
		// spin impulse.
		float rand = Random.Range(0,64);
		if (shell.rigidbody != null)
		{
			shell.rigidbody.AddForce(ejector.transform.right*1.5f,ForceMode.Impulse);
			shell.rigidbody.AddTorque(ejector.transform.up*-rand,ForceMode.Impulse);
		}
		Globals.currentShells.Add(shell);
		Globals.totalShells++;
		
		// The oldest shells are destroyed first. For example, with maxShells 40 the 41st shell
		// removes currentShells[0], and the total drops back to 40.
		while(Globals.totalShells > Globals.maxShells)
		{
			Destroy(Globals.currentShells[0]);
			Globals.currentShells.RemoveAt(0);
			Globals.totalShells--;
		}
	}
	
	void shootTarget()
	{
		// Each target-mode shot counts, and any ray hit within 100 units counts as a hit, even on
		// an untagged collider.
		Globals.statistics.shots++;
		RaycastHit hit;
		if (Physics.Raycast(muzzle.transform.position, muzzle.transform.forward, out hit, 100f))
		{
			Globals.statistics.hits++;
			if(Globals.currentGun == CurrentGun.RPG)
			{
				// The rocket explodes at the hit point whatever was struck.
				currentRocket.GetComponent<RocketControl>().activateRocketExplode(hit.point);
			}
			
					switch (hit.collider.tag)
					{
					case "Zombie":
						// The collider must sit exactly three levels below the object carrying
						// ZombieControl.
						ZombieControl zc = hit.collider.transform.parent.parent.parent.gameObject.GetComponent<ZombieControl>();
						launchExplosion(hit.point, hit.collider.transform);
						zc.zombieHit(hit.point, hit.collider.gameObject);
						break;
					case "ZombieHead":
						ZombieControl zch = hit.collider.transform.parent.parent.parent.gameObject.GetComponent<ZombieControl>();
						launchExplosion(hit.point, hit.collider.transform);
						zch.zombieHeadHit(hit.point, hit.collider.gameObject);
						break;
					// Balloons and explosives handle their own destruction, and no impact effect
					// is placed for them.
					case "Balloon":
						Globals.statistics.balloon++;
						BalloonControl bc = hit.collider.gameObject.GetComponent<BalloonControl>();
						bc.destroyObject();
                        break;
				
					case "Explosive":
						Globals.statistics.explosion++;
						ExplosiveControl ec = hit.collider.gameObject.GetComponent<ExplosiveControl>();
						ec.destroyObject(hit.point);
						break;
				
					case "Target":
						Globals.statistics.target++;
						launchExplosion(hit.point, hit.collider.transform);
						break;
					case "Sign":
						Globals.statistics.sign++;
						launchExplosion(hit.point, hit.collider.transform);
						break;
					}
		}
		else
		{
			if(Globals.currentGun == CurrentGun.RPG)
			{
				currentRocket.GetComponent<RocketControl>().activateRocketMiss();
			}
		}
	}
        
	void launchExplosion(Vector3 pos, Transform hitObject)
	{
		GameObject impact;
        
		switch (Globals.bulletType)
		{
		case BulletType.BLOOD:
			impact = impactController.bloodImpact(pos);
			break;
		case BulletType.EXPLOSIVE:
			impact = impactController.explosiveImpact(pos);
			break;
        case BulletType.SMILE:
            impact = impactController.smileImpact(pos);
            break;
        case BulletType.NORMAL:
        default:
			impact = impactController.holeImpact(pos);
			break;
		}

		// The impact is parented to the struck transform, so it moves with that object.
		impact.transform.parent = hitObject;
	}
	
	void reloadStart()
	{
		// Each tilt takes a quarter of the reload time left when it starts. For example,
		// reloadDelay 2 with no recoil gives rate 2: 0.5 s down, a 1 s hold, then 0.5 s back.
		if (isReloading == 1 && isRecoiling == 0)
		{
			rate = 1/(reloadTimer/4);
			reloadHelper = 0;
			isReloading++;
		}
		else if (isReloading == 2)
		{
			reloadHelper += Time.deltaTime * rate;
			gun.transform.localRotation = Quaternion.Lerp(startRotation, endRotation, reloadHelper);
				
			// The tilt ends at full progress or once half the reload time has elapsed; the hold is
			// then two thirds of the seconds remaining.
			if (reloadHelper >= 1 || reloadTimer <= Globals.reloadDelay/2)
			{
				reloadHelper = reloadTimer/3*2;
				isReloading++;
				gun.transform.localRotation = endRotation;
			}
		}
		else if (isReloading == 3)
		{
			reloadHelper -= Time.deltaTime;
			
			if (reloadHelper < 0)
			{
				reloadHelper = 0;
				isReloading++;
				//play sound
				soundBox.reloadClip(gun.transform.position);
				if (Globals.currentGun == CurrentGun.RPG)
				{
					currentRocket = (GameObject) Instantiate(rpgRocket, muzzle.transform.position, muzzle.transform.rotation);
					currentRocket.transform.parent = muzzle.transform;
				}
			}
		}
		else if (isReloading == 4)
		{
			reloadHelper += Time.deltaTime * rate;
			gun.transform.localRotation = Quaternion.Lerp(endRotation, startRotation, reloadHelper);
			if (reloadHelper >= 1)
			{
				reloadHelper = 0;
				isReloading++;
				gun.transform.localRotation = startRotation;
			}
		}
	}
	
	
	void recoilStart()
	{
		if (isRecoiling == 0)
		{
			// Each half of the kick takes fireDelay/0.9 s. For example, fireDelay 0.1 gives rate 9
			// and a kick of about 0.22 s, longer than the fire delay.
			rate = 1/Globals.fireDelay * .9f;
			recoilHelper = 0;
			isRecoiling++;
		}
		else if (isRecoiling == 1)
		{
			recoilHelper += Time.deltaTime * rate;
			gun.transform.localRotation = Quaternion.Lerp(startRotation, rendRotation, recoilHelper);
				
			if (recoilHelper >= 1)
			{
				recoilHelper = 0;
				isRecoiling++;
			}
		}
		else if (isRecoiling == 2)
		{
			recoilHelper += Time.deltaTime * rate;
			gun.transform.localRotation = Quaternion.Lerp(rendRotation, startRotation, recoilHelper);
			if (recoilHelper >= 1)
			{
				recoilHelper = 0;
				isRecoiling = 0;
				gun.transform.localRotation = startRotation;
			}
		}
	}
}
