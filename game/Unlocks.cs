/*
 * Flags for unlockable content, each false until Initialize_MainMenu or Stats sets it from
 * PlayerPrefs or a threshold.
 */
using UnityEngine;

public class Unlocks 
{
	public bool blood;
	public bool smile;
	public bool signs;
	public bool rpg;
	public bool gzombie;
	
	public Unlocks() 
	{
		blood = false;
		smile = false;
		signs = false;
		rpg = false;
		gzombie = false;
	}
}
