using UnityEngine;

// Bullet types.
public enum BulletType {NORMAL, EXPLOSIVE, BLOOD, SMILE, NONE};

// Rate of fire.
public enum RateType {ALL, NONE, SEMI, FULL, SINGLE, SINGLE_SEMI, SINGLE_FULL, SEMI_FULL};

// Current firing mode.
public enum FireRate {FULL, SEMI, SINGLE};

// Current gun state.
public enum GunState {IDLE, RELOADING, ZOOM1, ZOOM2, ZOOM3, EMPTY};

// Hands state.
public enum HandState {LEFT, RIGHT, DUAL};

// Current gun.
public enum CurrentGun {NONE, AK47, GEWEHR, M4, MP40, P90, SCAR, STG, TYPE95, UMP45, WZ96,
	/// <summary>
	/// Members are grouped one class per line; reordering shifts every later member's integer
	/// value.
	/// </summary>
	BARRETTA, BROWNING, COLT1911, ANACONDA, DESERTEAGLE, FLINTLOCK, GLOCK18C, LUGER, P38, WIST94,
	BENELLI, FNTACTICAL, GUNPACKSHOT, REMINGTON, SAWEDOFF,
	KEDR, MAC10, MAC11, MP5N, TEC9, UZI,
	/// <summary>
	/// SoundController.specialShot checks RPG to pick its own clip.
	/// </summary>
	LAUNCHER1, LAUNCHER2, M79, RPG};

// Gun type.
public enum GunType {AUTO, SEMI, SHOTGUN, SNIPER, HANDGUN, SPECIAL};

// Game state.
public enum GameState {PLAY,LOADGUNS,LOADDATA,PAUSE,UNLOADDATA,EXIT};

/// <summary>
/// FREESHOOT is first, so an unset GameType defaults to it.
/// </summary>
public enum GameType {FREESHOOT, TARGETS, TARGETSEDIT, TARGETSDELETE, TARGETSRESET};
