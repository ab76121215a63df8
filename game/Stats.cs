/*
 * Holds the lifetime hit counters, each starting at 0, and moves them to and from PlayerPrefs
 * under keys made of Total plus a name. saveGlobalStats and getGlobalStats use Globals.statistics
 * rather than this instance, so they act on the shared object whichever Stats they are called on.
 * Saving also checks the unlock thresholds before calling PlayerPrefs.Save.
 */
using UnityEngine;

public class Stats 
{
	public int shots;
	public int hits;
	public int zombie;
	public int zombieHead;
	public int sign;
	public int explosion;
	public int balloon;
	public int target;
	public int invisible;
	public int zombieKills;
	
	public Stats() 
	{
		shots = 0;
		hits = 0;
		zombie = 0;
		zombieHead = 0;
		sign = 0;
		explosion = 0;
		balloon = 0;
		target = 0;
		invisible = 0;
		zombieKills = 0;
	}

	public void saveGlobalStats()
	{
		// total shots
		string tl = "Total";
		PlayerPrefs.SetInt(tl + "Shots", Globals.statistics.shots);
		PlayerPrefs.SetInt(tl + "Hits", Globals.statistics.hits);
		PlayerPrefs.SetInt(tl + "Zombie", Globals.statistics.zombie);
		PlayerPrefs.SetInt(tl + "ZombieHead", Globals.statistics.zombieHead);
		PlayerPrefs.SetInt(tl + "Sign", Globals.statistics.sign);
		PlayerPrefs.SetInt(tl + "Balloon", Globals.statistics.balloon);
		PlayerPrefs.SetInt(tl + "Explosion", Globals.statistics.explosion);
		PlayerPrefs.SetInt(tl + "Target", Globals.statistics.target);
		PlayerPrefs.SetInt(tl + "Invisible", Globals.statistics.invisible);
		PlayerPrefs.SetInt(tl + "ZombieKills", Globals.statistics.zombieKills);

		// Runs before Save so that any unlock keys it sets are written to disk together with the
		// totals.
		checkUnlocks();

		PlayerPrefs.Save();
	}

	/// <summary>
	/// Each unlock fires once. It needs its flag still false and its counter strictly above the
	/// threshold; for example, 101 balloons unlock smile but 100 do not. It then sets the flag,
	/// stores 1 and notifies the Android activity.
	/// </summary>
	private void checkUnlocks()
	{
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
		AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"); 

		// smile unlocked?
		if (!Globals.unlocks.smile && Globals.statistics.balloon > 100)
		{
			Globals.unlocks.smile = true;
			PlayerPrefs.SetInt("SmileUnlock", 1);
			activity.Call("SmileUnlock");
		}

		// rpg or grenade launcher unlocked?
		if (!Globals.unlocks.rpg && Globals.statistics.zombieKills > 100)
		{
			Globals.unlocks.rpg = true;
			PlayerPrefs.SetInt("RPGUnlock", 1);
			activity.Call("RPGUnlock");
		}

		// sign unlocked?
		if (!Globals.unlocks.signs && Globals.statistics.hits > 200)
		{
			Globals.unlocks.signs = true;
			PlayerPrefs.SetInt("SignUnlock", 1);
			activity.Call("SignUnlock");
		}
	}

	/// <summary>
	/// Missing keys read as 0.
	/// </summary>
	public void getGlobalStats()
	{
		string tl = "Total";
		Globals.statistics.shots = PlayerPrefs.GetInt(tl + "Shots");
		Globals.statistics.hits = PlayerPrefs.GetInt(tl + "Hits");
		Globals.statistics.zombie = PlayerPrefs.GetInt(tl + "Zombie");
		Globals.statistics.zombieHead = PlayerPrefs.GetInt(tl + "ZombieHead");
		Globals.statistics.sign = PlayerPrefs.GetInt(tl + "Sign");
		Globals.statistics.balloon = PlayerPrefs.GetInt(tl + "Balloon");
		Globals.statistics.explosion = PlayerPrefs.GetInt(tl + "Explosion");
		Globals.statistics.target = PlayerPrefs.GetInt(tl + "Target");
		Globals.statistics.invisible = PlayerPrefs.GetInt(tl + "Invisible");
		Globals.statistics.zombieKills = PlayerPrefs.GetInt(tl + "ZombieKills");
	}
}
