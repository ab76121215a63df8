/*
 * Keeps game-wide settings and progress in static fields, so any script reads and writes one
 * shared copy without an instance, and the values survive scene loads for the life of the process.
 */
using UnityEngine;
using System.Collections.Generic; // for using list<>

public class Globals : MonoBehaviour {
	
	//handles stat record keeping
	public static Stats statistics = new Stats();

	/// <summary>
	/// Without initializers these start at their type's default: zero for the enums, Vector3.zero
	/// for aimPosition, and 0 for showTooltips.
	/// </summary>
	public static GameState gameState;
	public static GameType gameType;
	public static HandState handState;
	public static GunType gunType;
	public static FireRate fireRate;
	public static BulletType bulletType;
	public static RateType rateType;
	public static GunState gunStateL;
	public static GunState gunStateR;
	public static CurrentGun currentGun;
	public static Vector3 aimPosition;
	public static int showTooltips;
	
	public static int magazineSize = 0;
	public static int magazineLeft = 0;
	public static int magazineRight = 0;
	public static int maxShells = 20;
	
	public static float recoilMultiplier = 0.0f;
	public static float fireDelay = 0.0f;
	public static float reloadDelay = 0.0f;
	public static float rotationSpeed = 0.0f;
	public static float impactDistance = 0.0f;
	
	public static bool muteAudio = false;
	
	public static int totalShells = 0;
	public static int damage = 0;
	public static int sensorOption = 0;
	public static int targetLevel = 0;
	
	public static int totalZombies = 0;
	public static int maxZombies = 5;
	
	public static int adsState = 0;
	
	/// <summary>
	/// Static initializers run once per process, so this starts true at launch and stays true until
	/// a script assigns it.
	/// </summary>
	public static bool justStarted = true;
	
	public static List<GameObject> currentShells = new List<GameObject>();
	
	public static Unlocks unlocks = new Unlocks();
}
