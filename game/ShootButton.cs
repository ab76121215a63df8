/*
 * Drives one on-screen fire button for the left (id 1) or right (id 2) gun. Start removes the
 * unused side's objects, binds that side's gun, muzzle and ammo label, and fills its magazine in
 * Globals. While the button is held, Update counts down the fire delay, checkRate spends a round
 * according to the fire mode, fireBullet spawns a projectile or raycasts, and an empty magazine
 * starts a timed reload. Reload and recoil are per-frame state machines that rotate the same gun
 * and share the rate field.
 */
using UnityEngine;


public class ShootButton : MonoBehaviour 
{
	
	/// <summary>
	/// Must be 1 (left gun, magazineLeft) or 2 (right gun, magazineRight); Start assigns gun only
	/// for these values and then reads its rotation.
	/// </summary>
	public int id;
	
	public GameObject bullet;
	public GameObject startExplosion;
	public GameObject blood;
	public GameObject explosion;
	public GameObject normal;
	
	
	bool isShooting;
	/// <summary>
	/// Reload phase: 0 idle, 1 waiting for recoil to end, 2 tilting, 3 holding, 4 tilting back, 5
	/// done until reloadTimer expires.
	/// </summary>
	int isReloading;
	float reloadHelper;
	
	int isRecoiling;
	float recoilHelper;
	
	GameObject muzzle;
	GameObject gun;
	UILabel ammoDisplay;
	
	/// <summary>
	/// Seconds until the next shot is allowed; it counts down only while the button is held.
	/// </summary>
	float fRate;
	float reloadTimer;
	int shotCount;
	
	/// <summary>
	/// Shared by reload and recoil. Reload waits in phase 1 for recoil to end, and no shot fires
	/// mid-reload, so neither overwrites the other's speed.
	/// </summary>
	float rate;
	
	Quaternion startRotation;
	Quaternion endRotation;
	Quaternion rendRotation;
	
	
	// Use this for initialization
	void Start () 
	{
		if (id == 1)
		{
			// A left-handed setup removes the right gun and its side objects before the left ones
			// are bound.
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
			Globals.magazineLeft = Globals.magazineSize;
			ammoDisplay.text = "" + Globals.magazineLeft;
		}
		else if (id == 2)
		{
			if (Globals.handState == HandState.RIGHT)
			{
				gun = GameObject.FindWithTag("GunLeft");
				Destroy(gun);
				gun = GameObject.Find("LeftSide");
				Destroy(gun);
			}
			gun = GameObject.FindWithTag("GunRight");
			ammoDisplay = GameObject.Find("AmmoTextRight").GetComponent<UILabel>();
			muzzle = GameObject.Find("BulletSpawnRight");
			Globals.magazineRight = Globals.magazineSize;
			ammoDisplay.text = "" + Globals.magazineRight;
		}
		
		if (Globals.handState == HandState.DUAL)
		{
			Destroy(GameObject.Find("ButtonBarLeft"));
		}
		
		fRate = Globals.fireDelay;
		isShooting = false;
		isReloading = 0;
		isRecoiling = 0;
		reloadTimer = Globals.reloadDelay;
		shotCount = 0;
		
		startRotation = gun.transform.localRotation;
		endRotation = startRotation * Quaternion.Euler(new Vector3(20, 0, 0));
		rendRotation = startRotation * Quaternion.Euler(new Vector3(-1.5f, 0, 0));
	}
	
	// Update is called once per frame
	void Update () 
	{
		// checkReload runs after checkRate, so the shot that empties the magazine starts the
		// reload in the same frame.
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
			
			// Only timer expiry refills the magazine and ends the reload; the animation idles in
			// phase 5 until then.
			if (reloadTimer < 0)
			{
				isReloading = 0;
				shotCount = 0;
				if (id == 1)
				{
					Globals.magazineLeft = Globals.magazineSize;
				}
				else if (id == 2)
				{
					Globals.magazineRight = Globals.magazineSize;
				}
			}
		}
	
		if (isRecoiling != 0)
		{
			recoilStart();
		}
		if (id == 1)
		{
			ammoDisplay.text = "" + Globals.magazineLeft;
		}
		else if (id == 2)
		{
			ammoDisplay.text = "" + Globals.magazineRight;
		}
	}
	
	void manualReload()
	{
		isReloading = 1;	
		reloadTimer = Globals.reloadDelay;
		reloadStart();
	}
	
	/// <summary>
	/// Releasing re-arms SEMI and SINGLE by clearing shotCount; mid-reload, the refill clears it
	/// instead.
	/// </summary>
	void OnPress(bool isDown)
	{
		isShooting = isDown;
		if (isShooting == false && isReloading == 0)
		{
			shotCount = 0;	
		}
	}
	
	/// <summary>
	/// FULL fires on every elapsed delay, SEMI on the first three per press and SINGLE once per
	/// press. A blocked shot leaves fRate below zero, so it is retried next frame.
	/// </summary>
	void checkRate()
	{
		switch (Globals.fireRate)
		{
		case FireRate.FULL:
			shotCount++;
			if (id == 1)
			{
				Globals.magazineLeft--;
			}
			else if (id == 2)
			{
				Globals.magazineRight--;
			}
			
			fireBullet();
			break;
		case FireRate.SEMI:
			if (shotCount < 3)
			{
				shotCount++;
				if (id == 1)
				{
					Globals.magazineLeft--;
				}
				else if (id == 2)
				{
					Globals.magazineRight--;
				}
				fireBullet();
			}
			break;
		case FireRate.SINGLE:
			if (shotCount == 0)
			{
				shotCount++;
				if (id == 1)
				{
					Globals.magazineLeft--;
				}
				else if (id == 2)
				{
					Globals.magazineRight--;
				}
				fireBullet();
			}
			break;
		}
	}
	
	void checkReload()
	{
		if ( (id == 1 && Globals.magazineLeft <= 0) || (id == 2 && Globals.magazineRight <= 0) )
		{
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
			Instantiate(bullet, muzzle.transform.position, muzzle.transform.rotation);	
			break;
		case GameType.TARGETS:
			shootTarget();
			break;
		}
		
		GameObject go = (GameObject) Instantiate(startExplosion, muzzle.transform.position, muzzle.transform.rotation);
		go.transform.parent = muzzle.transform;
		fRate = Globals.fireDelay;
		
		// A recoil already in progress is left running rather than restarted.
		if (isRecoiling == 0)
		{
			recoilStart();
		}
	}
	
	void shootTarget()
	{
		RaycastHit hit;

		// The ray has unlimited range, and only colliders tagged Target get an impact and the
		// destroyObject message.
		if (Physics.Raycast(muzzle.transform.position, muzzle.transform.forward, out hit))
		{
			if (hit.collider.CompareTag("Target"))
			{
				launchExplosion(hit.transform.position);
				hit.transform.SendMessage("destroyObject");
			}
		}
	}
	
	void launchExplosion(Vector3 pos)
	{
		switch (Globals.bulletType)
		{
		case BulletType.BLOOD:
			Instantiate(blood, pos, blood.transform.rotation);
			break;
		case BulletType.EXPLOSIVE:
			Instantiate(explosion, pos, explosion.transform.rotation);
			break;
		case BulletType.NORMAL:
			Instantiate(normal, pos, normal.transform.rotation);
			break;
		}
	}
	
	void reloadStart()
	{
		if (isReloading == 1 && isRecoiling == 0)
		{
			// Each tilt takes a quarter of the reload time left when it starts. For example, a
			// manual reload with reloadDelay 2 and no recoil gives rate 2: 0.5 s down, a hold of
			// 1.5×2/3 = 1 s, then 0.5 s back.
			rate = 1/(reloadTimer/4);
			reloadHelper = 0;
			isReloading++;
		}
		else if (isReloading == 2)
		{
			reloadHelper += Time.deltaTime * rate;
			gun.transform.localRotation = Quaternion.Slerp(startRotation, endRotation, reloadHelper);
				
			if (reloadHelper >= 1 || reloadTimer <= Globals.reloadDelay/2)
			{
				// The hold lasts two thirds of the seconds left on the timer.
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
			}
		}
		else if (isReloading == 4)
		{
			reloadHelper += Time.deltaTime * rate;
			gun.transform.localRotation = Quaternion.Slerp(endRotation, startRotation, reloadHelper);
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
			// Each half of the kick takes fireDelay/0.9 s. With fireDelay 0.1 the kick lasts about
			// 0.22 s, so sustained FULL fire overlaps it.
			rate = 1/Globals.fireDelay * .9f;
			recoilHelper = 0;
			isRecoiling++;
		}
		else if (isRecoiling == 1)
		{
			recoilHelper += Time.deltaTime * rate;
			gun.transform.localRotation = Quaternion.Slerp(startRotation, rendRotation, recoilHelper);
				
			if (recoilHelper >= 1)
			{
				recoilHelper = 0;
				isRecoiling++;
			}
		}
		else if (isRecoiling == 2)
		{
			recoilHelper += Time.deltaTime * rate;
			gun.transform.localRotation = Quaternion.Slerp(rendRotation, startRotation, recoilHelper);
			if (recoilHelper >= 1)
			{
				recoilHelper = 0;
				isRecoiling = 0;
				gun.transform.localRotation = startRotation;
			}
		}
	}
	
}
