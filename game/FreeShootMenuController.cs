/*
 * Runs a weapon-setup menu. Update polls four popup lists every frame: weapon class, weapon, hand
 * and impact. When a selection changes, the matching setter writes it into the static Globals
 * fields (gun, fire mode, delays, magazine, recoil, damage, aim position, hand, bullet type) and
 * refreshes the preview sprites and star labels. Start fills the weapon-name lists, then either
 * restores the popups from values already in Globals or, when Globals.magazineSize is not
 * positive, writes a default setup. Class changes go through setNewClass, which swaps the weapon
 * list. Weapon and hand changes both end in setWeaponType, which calls one per-class setter and
 * then lowers the aim height. The get*Weapon helpers turn a saved CurrentGun back into a position
 * in the name lists, so the lists and helpers must keep the same order.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Each widget field below is used without a null check, so all of them that the methods touch must
/// be assigned in the Inspector before Start runs.
/// </summary>
public class FreeShootMenuController : MonoBehaviour
{
	/// <summary>
	/// Each per-weapon case fills these four labels with a run of '@' characters. The counts are
	/// written by hand in each case, not computed from the tables below; for example, AK47 uses
	/// recoilValue[3] but shows four recoil marks.
	/// </summary>
	public UILabel dmgStars;
	public UILabel rateStars;
	public UILabel reloadStars;
	public UILabel recoilStars;
	/// <summary>
	/// Both sprites always get the same sprite name. Only setHandType decides which of them is
	/// visible: gunImage1 for Right, gunImage2 for Left, both for Dual.
	/// </summary>
	public UISprite gunImage1;
	public UISprite gunImage2;
	/// <summary>
	/// Update reads these popups every frame and compares each selection with the matching cached
	/// string field below.
	/// </summary>
	public UIPopupList weaponClass;
	public UIPopupList weaponType;
	public UIPopupList handsType;
	public UIPopupList impactType;
	public UILabel weaponTypeLabel;
	/// <summary>
	/// The position of each name matters: getAssaultWeapon and the other get*Weapon helpers index
	/// these lists by fixed numbers. The constructor numbers are only starting capacities; the
	/// lists still grow past them.
	/// </summary>
	private List<string> assaultWeapons = new List<string>(10);
	private List<string> handgunWeapons = new List<string>(10);
	private List<string> shotgunWeapons = new List<string>(5);
	private List<string> submachineWeapons = new List<string>(6);
	private List<string> specialWeapons = new List<string>(4);
	/// <summary>
	/// These cached selections are what Update compares against. currentWeapon starts empty, so the
	/// first time the weapon popup reports any name, setWeaponType runs for it.
	/// </summary>
	private string currentClass = "Assault";
	private string currentWeapon = string.Empty;
	private string currentHands = "Right";
	private string currentImpact = "Normal";
	/// <summary>
	/// Fire delays by index. Index 1 is the longest, 0.15, and index 5 the shortest, 0.03, so a
	/// higher index means faster fire. The setters only use indices 1 to 5.
	/// </summary>
	private float[] fireRate = new float[6] { 0f, 0.15f, 0.12f, 0.09f, 0.06f, 0.03f };
	/// <summary>
	/// Reload delays, falling from 4 at index 1 to 1 at index 5. Same convention as fireRate: a
	/// higher index means a quicker reload.
	/// </summary>
	private float[] reloadRate = new float[6] { 0f, 4f, 3.25f, 2.5f, 1.75f, 1f };
	/// <summary>
	/// Recoil multipliers, from -3.5 at index 1 to -0.5 at index 5. The magnitude shrinks as the
	/// index rises, so index 5 gives the least recoil.
	/// </summary>
	private float[] recoilValue = new float[6] { 0f, -3.5f, -2.75f, -2f, -1.25f, -0.5f };

	/// <summary>
	/// Unity calls Start once before the first Update. Start must fill the name lists before
	/// loadCurrent runs, because setNewClass reads index 0 of the chosen list.
	/// </summary>
	private void Start()
	{
		List<string> list = new List<string>();
		list.Add("Normal");
		list.Add("Explosive");
		list.Add("Blood");
		// "Smiles" is offered only when that unlock is set, although setImpactType handles the
		// string either way.
		if (Globals.unlocks.smile)
		{
			list.Add("Smiles");
		}
		impactType.items = list;
		// getListData appends to the lists, so it must run only once. A second call would
		// duplicate every name and shift no indices, but the lists would hold each name twice.
		getListData();
		// A positive magazine size is used as the sign that Globals already holds a chosen setup,
		// for example from an earlier visit to this menu. Zero or less takes the default branch.
		if (Globals.magazineSize > 0)
		{
			loadCurrent();
		}
		else
		{
			// Default setup: right hand, assault class, AK47, normal bullets.
			Globals.handState = HandState.RIGHT;
			Globals.gunType = GunType.AUTO;
			Globals.currentGun = CurrentGun.AK47;
			Globals.bulletType = BulletType.NORMAL;
			Globals.rateType = RateType.ALL;
			Globals.fireRate = FireRate.FULL;
			Globals.magazineSize = 30;
			// These indices and the magazine size of 30 match the AK47 case in setAssaultType:
			// fireDelay 0.06, reloadDelay 2.5, recoilMultiplier -2. Damage, sprites and labels are
			// not written here.
			Globals.fireDelay = fireRate[4];
			Globals.reloadDelay = reloadRate[3];
			Globals.recoilMultiplier = recoilValue[3];
			// Unlike setWeaponType, this default writes zero without the -5 height offset.
			Globals.aimPosition = Vector3.zero;
		}
	}

	/// <summary>
	/// Each check updates its cache before calling the setter, so a setter runs once per change,
	/// not on every frame.
	/// </summary>
	private void Update()
	{
		// The class is checked first because setNewClass sets a new weapon selection. The weapon
		// check below then compares that selection against currentWeapon and applies it through
		// setWeaponType once the popup reports it.
		if (weaponClass.selection != currentClass)
		{
			currentClass = weaponClass.selection;
			setNewClass();
		}
		if (weaponType.selection != currentWeapon)
		{
			currentWeapon = weaponType.selection;
			setWeaponType();
		}
		if (handsType.selection != currentHands)
		{
			currentHands = handsType.selection;
			setHandType();
		}
		if (impactType.selection != currentImpact)
		{
			currentImpact = impactType.selection;
			setImpactType();
		}
	}

	/// <summary>
	/// Maps the impact string to Globals.bulletType. An unmatched string leaves the previous bullet
	/// type in place.
	/// </summary>
	private void setImpactType()
	{
		switch (currentImpact)
		{
		case "Normal":
			Globals.bulletType = BulletType.NORMAL;
			break;
		case "Explosive":
			Globals.bulletType = BulletType.EXPLOSIVE;
			break;
		case "Blood":
			Globals.bulletType = BulletType.BLOOD;
			break;
		case "Smiles":
			Globals.bulletType = BulletType.SMILE;
			break;
		}
	}

	/// <summary>
	/// Sets the hand state and which preview sprite is visible. An unmatched string changes
	/// neither, but the weapon is still reapplied below.
	/// </summary>
	private void setHandType()
	{
		switch (currentHands)
		{
		case "Right":
			Globals.handState = HandState.RIGHT;
			gunImage1.enabled = true;
			gunImage2.enabled = false;
			break;
		case "Left":
			Globals.handState = HandState.LEFT;
			gunImage1.enabled = false;
			gunImage2.enabled = true;
			break;
		case "Dual":
			Globals.handState = HandState.DUAL;
			gunImage1.enabled = true;
			gunImage2.enabled = true;
			break;
		}
		// Aim positions depend on Globals.handState, so the weapon stats are rewritten after every
		// hand change. For example, switching AK47 from Right to Dual moves x from -1 to 1.
		setWeaponType();
	}

	/// <summary>
	/// Resets the aim position, lets exactly one class setter fill in the weapon's values, then
	/// applies a shared height offset. An unmatched class writes only the reset and the offset.
	/// </summary>
	private void setWeaponType()
	{
		// Most setters write no aim position for Left, which then keeps zero, as the assault guns
		// write for it.
		Globals.aimPosition = Vector3.zero;
		// Each class setter reads currentWeapon, so that field must already hold the name chosen
		// in the weapon popup.
		switch (currentClass)
		{
		case "Assault":
			setAssaultType();
			break;
		case "Handgun":
			setHandgunType();
			break;
		case "Submachine":
			setSubmachineType();
			break;
		case "Shotgun":
			setShotgunType();
			break;
		case "Special":
			setSpecialType();
			break;
		}
		// Every setup is lowered by 5 on y. Because the position is reset to zero first, repeated
		// calls do not stack the offset. Example: AK47 held Right gives (-1, 0.24, -1), which
		// becomes (-1, -4.76, -1); a Left hand gives (0, -5, 0).
		Globals.aimPosition = new Vector3(Globals.aimPosition.x, Globals.aimPosition.y - 5f, Globals.aimPosition.z);
	}

	/// <summary>
	/// Writes the chosen assault weapon's stats, aim position, sprite and labels into Globals and
	/// the UI. If currentWeapon matches no case, only the fire mode below is written and the
	/// previous gun's values stay.
	/// </summary>
	private void setAssaultType()
	{
		// The fire mode is set to FULL on every call before the switch. This undoes the SEMI that
		// Gewehr43 sets inside its own case when another assault weapon is chosen later.
		Globals.fireRate = FireRate.FULL;
		switch (currentWeapon)
		{
		// Worked example: fireRate[4] = 0.06, reloadRate[3] = 2.5 and recoilValue[3] = -2, with a
		// 30-round magazine and damage 4.
		case "AK47":
			Globals.currentGun = CurrentGun.AK47;
			Globals.rateType = RateType.ALL;
			Globals.fireDelay = fireRate[4];
			Globals.reloadDelay = reloadRate[3];
			Globals.magazineSize = 30;
			Globals.recoilMultiplier = recoilValue[3];
			Globals.damage = 4;
			// Dual and Right use mirrored x values of the same size (1 and -1). Left sets zero
			// explicitly here, in the same way as the reset in setWeaponType.
			if (Globals.handState == HandState.DUAL)
			{
				Globals.aimPosition = new Vector3(1f, 0.24f, -1f);
			}
			else if (Globals.handState == HandState.RIGHT)
			{
				Globals.aimPosition = new Vector3(-1f, 0.24f, -1f);
			}
			else
			{
				Globals.aimPosition = Vector3.zero;
			}
			gunImage1.spriteName = "Assault_AK47";
			gunImage2.spriteName = "Assault_AK47";
			dmgStars.text = "@@@@";
			rateStars.text = "@@@@";
			reloadStars.text = "@@@";
			recoilStars.text = "@@@@";
			break;
		case "Gewehr43":
			Globals.currentGun = CurrentGun.GEWEHR;
			Globals.rateType = RateType.SINGLE_SEMI;
			// The only assault case that overrides the class-wide FULL fire mode.
			Globals.fireRate = FireRate.SEMI;
			Globals.fireDelay = fireRate[2];
			Globals.reloadDelay = reloadRate[3];
			Globals.magazineSize = 20;
			if (Globals.handState == HandState.DUAL)
			{
				Globals.aimPosition = new Vector3(1f, 0.22f, -1.6f);
			}
			else if (Globals.handState == HandState.RIGHT)
			{
				Globals.aimPosition = new Vector3(-1f, 0.22f, -1.6f);
			}
			else
			{
				Globals.aimPosition = Vector3.zero;
			}
			Globals.recoilMultiplier = recoilValue[5];
			Globals.damage = 4;
			gunImage1.spriteName = "Assault_Gewehr";
			gunImage2.spriteName = "Assault_Gewehr";
			dmgStars.text = "@@@@";
			rateStars.text = "@@";
			reloadStars.text = "@@@";
			recoilStars.text = "@@@@@";
			break;
		case "M4 Carbine":
			Globals.currentGun = CurrentGun.M4;
			Globals.rateType = RateType.ALL;
			Globals.fireDelay = fireRate[4];
			Globals.reloadDelay = reloadRate[3];
			Globals.magazineSize = 30;
			Globals.recoilMultiplier = recoilValue[4];
			if (Globals.handState == HandState.DUAL)
			{
				Globals.aimPosition = new Vector3(1.22f, 0.1f, -0.5f);
			}
			else if (Globals.handState == HandState.RIGHT)
			{
				Globals.aimPosition = new Vector3(-1.28f, 0.1f, -0.5f);
			}
			else
			{
				Globals.aimPosition = Vector3.zero;
			}
			gunImage1.spriteName = "Assault_M4Carbine";
			gunImage2.spriteName = "Assault_M4Carbine";
			Globals.damage = 4;
			dmgStars.text = "@@@@";
			rateStars.text = "@@@@";
			reloadStars.text = "@@@";
			recoilStars.text = "@@@@";
			break;
		case "MP40":
			Globals.currentGun = CurrentGun.MP40;
			Globals.rateType = RateType.SINGLE_FULL;
			Globals.fireDelay = fireRate[3];
			Globals.reloadDelay = reloadRate[4];
			Globals.magazineSize = 24;
			Globals.recoilMultiplier = recoilValue[3];
			if (Globals.handState == HandState.DUAL)
			{
				Globals.aimPosition = new Vector3(1.27f, 0.5f, -1f);
			}
			else if (Globals.handState == HandState.RIGHT)
			{
				Globals.aimPosition = new Vector3(-1.27f, 0.5f, -1f);
			}
			else
			{
				Globals.aimPosition = Vector3.zero;
			}
			gunImage1.spriteName = "Assault_MP40";
			gunImage2.spriteName = "Assault_MP40";
			Globals.damage = 3;
			dmgStars.text = "@@@";
			rateStars.text = "@@@";
			reloadStars.text = "@@@@";
			recoilStars.text = "@@@";
			break;
		case "P90":
			Globals.currentGun = CurrentGun.P90;
			Globals.rateType = RateType.SINGLE_FULL;
			// fireRate[5] = 0.03 is the shortest delay in the table, paired with the 50-round
			// magazine.
			Globals.fireDelay = fireRate[5];
			Globals.reloadDelay = reloadRate[2];
			Globals.magazineSize = 50;
			Globals.recoilMultiplier = recoilValue[3];
			Globals.damage = 3;
			if (Globals.handState == HandState.DUAL)
			{
				Globals.aimPosition = new Vector3(1f, 0.1f, -0.5f);
			}
			else if (Globals.handState == HandState.RIGHT)
			{
				Globals.aimPosition = new Vector3(-1f, 0.1f, -0.5f);
			}
			else
			{
				Globals.aimPosition = Vector3.zero;
			}
			gunImage1.spriteName = "Assault_P90";
			gunImage2.spriteName = "Assault_P90";
			dmgStars.text = "@@@";
			rateStars.text = "@@@@@";
			reloadStars.text = "@@";
			recoilStars.text = "@@@";
			break;
		case "SCAR":
			Globals.currentGun = CurrentGun.SCAR;
			Globals.damage = 3;
			Globals.rateType = RateType.ALL;
			Globals.fireDelay = fireRate[4];
			Globals.reloadDelay = reloadRate[4];
			Globals.magazineSize = 30;
			Globals.recoilMultiplier = recoilValue[4];
			if (Globals.handState == HandState.DUAL)
			{
				Globals.aimPosition = new Vector3(1.1f, 0.3f, -0.5f);
			}
			else if (Globals.handState == HandState.RIGHT)
			{
				Globals.aimPosition = new Vector3(-1.1f, 0.3f, -0.5f);
			}
			else
			{
				Globals.aimPosition = Vector3.zero;
			}
			gunImage1.spriteName = "Assault_SCAR";
			gunImage2.spriteName = "Assault_SCAR";
			dmgStars.text = "@@@";
			rateStars.text = "@@@@";
			reloadStars.text = "@@@@";
			recoilStars.text = "@@@@";
			break;
		case "STG":
			Globals.currentGun = CurrentGun.STG;
			Globals.damage = 4;
			Globals.rateType = RateType.ALL;
			Globals.fireDelay = fireRate[3];
			Globals.reloadDelay = reloadRate[3];
			Globals.magazineSize = 28;
			Globals.recoilMultiplier = recoilValue[2];
			if (Globals.handState == HandState.DUAL)
			{
				Globals.aimPosition = new Vector3(1.15f, 0.2f, -1f);
			}
			else if (Globals.handState == HandState.RIGHT)
			{
				Globals.aimPosition = new Vector3(-1.15f, 0.2f, -1f);
			}
			else
			{
				Globals.aimPosition = Vector3.zero;
			}
			gunImage1.spriteName = "Assault_STG";
			gunImage2.spriteName = "Assault_STG";
			dmgStars.text = "@@@@";
			rateStars.text = "@@@";
			reloadStars.text = "@@@";
			recoilStars.text = "@@@";
			break;
		case "Type95":
			Globals.currentGun = CurrentGun.TYPE95;
			Globals.damage = 3;
			Globals.rateType = RateType.ALL;
			Globals.fireDelay = fireRate[3];
			Globals.reloadDelay = reloadRate[4];
			Globals.magazineSize = 20;
			Globals.recoilMultiplier = recoilValue[4];
			if (Globals.handState == HandState.DUAL)
			{
				Globals.aimPosition = new Vector3(1.1f, 0f, 0f);
			}
			else if (Globals.handState == HandState.RIGHT)
			{
				Globals.aimPosition = new Vector3(-1.1f, 0f, 0f);
			}
			else
			{
				Globals.aimPosition = Vector3.zero;
			}
			gunImage1.spriteName = "Assault_Type95";
			gunImage2.spriteName = "Assault_Type95";
			dmgStars.text = "@@@";
			rateStars.text = "@@@";
			reloadStars.text = "@@@@";
			recoilStars.text = "@@@@";
			break;
		case "UMP45":
			Globals.currentGun = CurrentGun.UMP45;
			Globals.damage = 3;
			Globals.rateType = RateType.ALL;
			Globals.fireDelay = fireRate[5];
			Globals.reloadDelay = reloadRate[3];
			Globals.magazineSize = 30;
			Globals.recoilMultiplier = recoilValue[5];
			if (Globals.handState == HandState.DUAL)
			{
				Globals.aimPosition = new Vector3(1.08f, 0.1f, -0.6f);
			}
			else if (Globals.handState == HandState.RIGHT)
			{
				// The Dual and Right x values here differ in size (1.08 against -1.125), so the
				// two positions are not exact mirrors.
				Globals.aimPosition = new Vector3(-1.125f, 0.1f, -0.6f);
			}
			else
			{
				Globals.aimPosition = Vector3.zero;
			}
			gunImage1.spriteName = "Assault_UMP45";
			gunImage2.spriteName = "Assault_UMP45";
			dmgStars.text = "@@@";
			rateStars.text = "@@@@@";
			reloadStars.text = "@@@@";
			recoilStars.text = "@@@@@";
			break;
		case "WZ96":
			Globals.currentGun = CurrentGun.WZ96;
			Globals.damage = 4;
			Globals.rateType = RateType.SINGLE_FULL;
			Globals.fireDelay = fireRate[3];
			Globals.reloadDelay = reloadRate[2];
			Globals.magazineSize = 24;
			Globals.recoilMultiplier = recoilValue[5];
			if (Globals.handState == HandState.DUAL)
			{
				Globals.aimPosition = new Vector3(1.14f, 0.1f, -1f);
			}
			else if (Globals.handState == HandState.RIGHT)
			{
				Globals.aimPosition = new Vector3(-1.14f, 0.1f, -1f);
			}
			gunImage1.spriteName = "Assault_WZ96";
			gunImage2.spriteName = "Assault_WZ96";
			dmgStars.text = "@@@@";
			rateStars.text = "@@@";
			reloadStars.text = "@@";
			recoilStars.text = "@@@@@";
			break;
		}
	}

	/// <summary>
	/// Same layout as setAssaultType for the handgun list. Every case here sets the single-shot
	/// fire mode below, and no case writes a Left aim position.
	/// </summary>
	private void setHandgunType()
	{
		// Fire mode for the whole handgun class; no handgun case overrides it.
		Globals.fireRate = FireRate.SINGLE;
		switch (currentWeapon)
		{
		case "Beretta":
			Globals.currentGun = CurrentGun.BARRETTA;
			Globals.damage = 4;
			Globals.rateType = RateType.SINGLE;
			Globals.fireDelay = fireRate[4];
			Globals.reloadDelay = reloadRate[3];
			Globals.magazineSize = 16;
			Globals.recoilMultiplier = recoilValue[3];
			if (Globals.handState == HandState.DUAL)
			{
				Globals.aimPosition = new Vector3(1.25f, 0.3f, -0.8f);
			}
			else if (Globals.handState == HandState.RIGHT)
			{
				Globals.aimPosition = new Vector3(-1.25f, 0.3f, -0.8f);
			}
			gunImage1.spriteName = "Handgun_Baretta";
			gunImage2.spriteName = "Handgun_Baretta";
			dmgStars.text = "@@@@";
			rateStars.text = "@@@@";
			reloadStars.text = "@@@";
			recoilStars.text = "@@@";
			break;
		case "Browning":
			Globals.currentGun = CurrentGun.BROWNING;
			Globals.damage = 4;
			Globals.rateType = RateType.SINGLE;
			Globals.fireDelay = fireRate[3];
			Globals.reloadDelay = reloadRate[4];
			Globals.magazineSize = 12;
			Globals.recoilMultiplier = recoilValue[2];
			if (Globals.handState == HandState.DUAL)
			{
				Globals.aimPosition = new Vector3(1.25f, 0.25f, -0.8f);
			}
			else if (Globals.handState == HandState.RIGHT)
			{
				Globals.aimPosition = new Vector3(-1.25f, 0.25f, -0.8f);
			}
			gunImage1.spriteName = "Handgun_Browning";
			gunImage2.spriteName = "Handgun_Browning";
			dmgStars.text = "@@@@";
			rateStars.text = "@@@";
			reloadStars.text = "@@@@";
			recoilStars.text = "@@";
			break;
		case "Colt 1911":
			Globals.currentGun = CurrentGun.COLT1911;
			Globals.damage = 4;
			Globals.rateType = RateType.SINGLE;
			Globals.fireDelay = fireRate[2];
			Globals.reloadDelay = reloadRate[4];
			Globals.magazineSize = 12;
			Globals.recoilMultiplier = recoilValue[2];
			if (Globals.handState == HandState.DUAL)
			{
				Globals.aimPosition = new Vector3(1.1f, 0.26f, -1f);
			}
			else if (Globals.handState == HandState.RIGHT)
			{
				Globals.aimPosition = new Vector3(-1.1f, 0.26f, -1f);
			}
			gunImage1.spriteName = "Handgun_Colt1911";
			gunImage2.spriteName = "Handgun_Colt1911";
			dmgStars.text = "@@@@";
			rateStars.text = "@@";
			reloadStars.text = "@@@@";
			recoilStars.text = "@@";
			break;
		case "Anaconda":
			Globals.currentGun = CurrentGun.ANACONDA;
			Globals.damage = 5;
			Globals.rateType = RateType.SINGLE;
			Globals.fireDelay = fireRate[4];
			Globals.reloadDelay = reloadRate[2];
			Globals.magazineSize = 6;
			Globals.recoilMultiplier = recoilValue[1];
			if (Globals.handState == HandState.DUAL)
			{
				Globals.aimPosition = new Vector3(1.1f, 0.24f, -1f);
			}
			else if (Globals.handState == HandState.RIGHT)
			{
				Globals.aimPosition = new Vector3(-1.1f, 0.24f, -1f);
			}
			gunImage1.spriteName = "Handgun_ColtAnaconda";
			gunImage2.spriteName = "Handgun_ColtAnaconda";
			dmgStars.text = "@@@@@";
			rateStars.text = "@@@@";
			reloadStars.text = "@@";
			recoilStars.text = "@";
			break;
		case "Desert Eagle":
			Globals.currentGun = CurrentGun.DESERTEAGLE;
			Globals.damage = 5;
			Globals.rateType = RateType.SINGLE;
			Globals.fireDelay = fireRate[3];
			Globals.reloadDelay = reloadRate[4];
			Globals.magazineSize = 10;
			Globals.recoilMultiplier = recoilValue[2];
			if (Globals.handState == HandState.DUAL)
			{
				Globals.aimPosition = new Vector3(1.09f, 0.28f, -1f);
			}
			else if (Globals.handState == HandState.RIGHT)
			{
				Globals.aimPosition = new Vector3(-1.11f, 0.28f, -1f);
			}
			gunImage1.spriteName = "HandGun_DE";
			gunImage2.spriteName = "HandGun_DE";
			dmgStars.text = "@@@@@";
			rateStars.text = "@@@";
			reloadStars.text = "@@@@";
			recoilStars.text = "@@";
			break;
		// Slowest-firing handgun: fireRate[1] = 0.15 with a 2-round magazine, against Luger's
		// fireRate[5] = 0.03 with 18 rounds.
		case "Flintlock":
			Globals.currentGun = CurrentGun.FLINTLOCK;
			Globals.damage = 5;
			Globals.rateType = RateType.SINGLE;
			Globals.fireDelay = fireRate[1];
			Globals.reloadDelay = reloadRate[2];
			Globals.magazineSize = 2;
			Globals.recoilMultiplier = recoilValue[4];
			if (Globals.handState == HandState.DUAL)
			{
				Globals.aimPosition = new Vector3(0.99f, 0.24f, -0.8f);
			}
			else if (Globals.handState == HandState.RIGHT)
			{
				Globals.aimPosition = new Vector3(-1.01f, 0.24f, -0.8f);
			}
			gunImage1.spriteName = "Handgun_Flintlock";
			gunImage2.spriteName = "Handgun_Flintlock";
			dmgStars.text = "@@@@@";
			rateStars.text = "@";
			reloadStars.text = "@@";
			recoilStars.text = "@@@@";
			break;
		case "Glock":
			Globals.currentGun = CurrentGun.GLOCK18C;
			Globals.damage = 4;
			Globals.rateType = RateType.SINGLE;
			Globals.fireDelay = fireRate[3];
			Globals.reloadDelay = reloadRate[3];
			Globals.magazineSize = 18;
			Globals.recoilMultiplier = recoilValue[3];
			if (Globals.handState == HandState.DUAL)
			{
				Globals.aimPosition = new Vector3(1f, 0.24f, -0.6f);
			}
			else if (Globals.handState == HandState.RIGHT)
			{
				Globals.aimPosition = new Vector3(-1f, 0.24f, -0.6f);
			}
			gunImage1.spriteName = "Handgun_Glock18c";
			gunImage2.spriteName = "Handgun_Glock18c";
			dmgStars.text = "@@@@";
			rateStars.text = "@@@";
			reloadStars.text = "@@@";
			recoilStars.text = "@@@";
			break;
		case "Luger":
			Globals.currentGun = CurrentGun.LUGER;
			Globals.damage = 3;
			Globals.rateType = RateType.SINGLE;
			Globals.fireDelay = fireRate[5];
			Globals.reloadDelay = reloadRate[3];
			Globals.magazineSize = 18;
			Globals.recoilMultiplier = recoilValue[5];
			if (Globals.handState == HandState.DUAL)
			{
				Globals.aimPosition = new Vector3(0.99f, 0.24f, -0.6f);
			}
			else if (Globals.handState == HandState.RIGHT)
			{
				Globals.aimPosition = new Vector3(-1.01f, 0.24f, -0.6f);
			}
			gunImage1.spriteName = "Handgun_Luger";
			gunImage2.spriteName = "Handgun_Luger";
			dmgStars.text = "@@@";
			rateStars.text = "@@@@@";
			reloadStars.text = "@@@";
			recoilStars.text = "@@@@@";
			break;
		// The only handgun with RateType.SINGLE_FULL; the others use RateType.SINGLE.
		case "P38":
			Globals.currentGun = CurrentGun.P38;
			Globals.damage = 3;
			Globals.rateType = RateType.SINGLE_FULL;
			Globals.fireDelay = fireRate[4];
			Globals.reloadDelay = reloadRate[4];
			Globals.magazineSize = 18;
			Globals.recoilMultiplier = recoilValue[2];
			if (Globals.handState == HandState.DUAL)
			{
				Globals.aimPosition = new Vector3(0.995f, 0.28f, -0.8f);
			}
			else if (Globals.handState == HandState.RIGHT)
			{
				Globals.aimPosition = new Vector3(-1.005f, 0.28f, -0.8f);
			}
			gunImage1.spriteName = "Handgun_P38";
			gunImage2.spriteName = "Handgun_P38";
			dmgStars.text = "@@@";
			rateStars.text = "@@@@";
			reloadStars.text = "@@@@";
			recoilStars.text = "@@";
			break;
		case "Wist94":
			Globals.currentGun = CurrentGun.WIST94;
			Globals.damage = 3;
			Globals.rateType = RateType.SINGLE;
			Globals.fireDelay = fireRate[3];
			Globals.reloadDelay = reloadRate[3];
			Globals.magazineSize = 24;
			Globals.recoilMultiplier = recoilValue[3];
			if (Globals.handState == HandState.DUAL)
			{
				Globals.aimPosition = new Vector3(0.99f, 0.3f, -0.8f);
			}
			else if (Globals.handState == HandState.RIGHT)
			{
				Globals.aimPosition = new Vector3(-1.01f, 0.3f, -0.8f);
			}
			gunImage1.spriteName = "Handgun_Wist94";
			gunImage2.spriteName = "Handgun_Wist94";
			dmgStars.text = "@@@";
			rateStars.text = "@@@";
			reloadStars.text = "@@@";
			recoilStars.text = "@@@";
			break;
		}
	}

	/// <summary>
	/// Same layout as setAssaultType for the submachine list, with the FULL fire mode for the whole
	/// class.
	/// </summary>
	private void setSubmachineType()
	{
		Globals.fireRate = FireRate.FULL;
		switch (currentWeapon)
		{
		case "KEDR":
			Globals.currentGun = CurrentGun.KEDR;
			Globals.damage = 2;
			Globals.rateType = RateType.SEMI_FULL;
			Globals.fireDelay = fireRate[4];
			Globals.reloadDelay = reloadRate[3];
			Globals.magazineSize = 24;
			Globals.recoilMultiplier = recoilValue[3];
			if (Globals.handState == HandState.DUAL)
			{
				Globals.aimPosition = new Vector3(0.995f, 0.16f, -0.6f);
			}
			else if (Globals.handState == HandState.RIGHT)
			{
				Globals.aimPosition = new Vector3(-1.005f, 0.16f, -0.6f);
			}
			gunImage1.spriteName = "Sub_KEDR";
			gunImage2.spriteName = "Sub_KEDR";
			dmgStars.text = "@@";
			rateStars.text = "@@@@";
			reloadStars.text = "@@@";
			recoilStars.text = "@@@";
			break;
		// Shortest delay in this class (fireRate[5] = 0.03) paired with the strongest recoil
		// (recoilValue[1] = -3.5).
		case "MAC10":
			Globals.currentGun = CurrentGun.MAC10;
			Globals.damage = 2;
			Globals.rateType = RateType.FULL;
			Globals.fireDelay = fireRate[5];
			Globals.reloadDelay = reloadRate[3];
			Globals.magazineSize = 20;
			Globals.recoilMultiplier = recoilValue[1];
			if (Globals.handState == HandState.DUAL)
			{
				Globals.aimPosition = new Vector3(1f, 0.2f, -0.6f);
			}
			else if (Globals.handState == HandState.RIGHT)
			{
				Globals.aimPosition = new Vector3(-1f, 0.2f, -0.6f);
			}
			gunImage1.spriteName = "Sub_Mac10";
			gunImage2.spriteName = "Sub_Mac10";
			dmgStars.text = "@@";
			rateStars.text = "@@@@@";
			reloadStars.text = "@@@";
			recoilStars.text = "@";
			break;
		case "MAC11":
			Globals.currentGun = CurrentGun.MAC11;
			Globals.damage = 3;
			Globals.rateType = RateType.SEMI_FULL;
			Globals.fireDelay = fireRate[4];
			Globals.reloadDelay = reloadRate[2];
			Globals.magazineSize = 24;
			Globals.recoilMultiplier = recoilValue[4];
			if (Globals.handState == HandState.DUAL)
			{
				Globals.aimPosition = new Vector3(0.99f, 0.24f, -0.5f);
			}
			else if (Globals.handState == HandState.RIGHT)
			{
				Globals.aimPosition = new Vector3(-1.01f, 0.24f, -0.5f);
			}
			gunImage1.spriteName = "Sub_Mac11";
			gunImage2.spriteName = "Sub_Mac11";
			dmgStars.text = "@@@";
			rateStars.text = "@@@@";
			reloadStars.text = "@@";
			recoilStars.text = "@@@@";
			break;
		case "MP5N":
			Globals.currentGun = CurrentGun.MP5N;
			Globals.damage = 4;
			Globals.rateType = RateType.FULL;
			Globals.fireDelay = fireRate[3];
			Globals.reloadDelay = reloadRate[3];
			Globals.magazineSize = 28;
			Globals.recoilMultiplier = recoilValue[4];
			if (Globals.handState == HandState.DUAL)
			{
				Globals.aimPosition = new Vector3(1f, 0f, -1.2f);
			}
			else if (Globals.handState == HandState.RIGHT)
			{
				Globals.aimPosition = new Vector3(-1f, 0f, -1.2f);
			}
			gunImage1.spriteName = "Sub_MP5N";
			gunImage2.spriteName = "Sub_MP5N";
			dmgStars.text = "@@@@";
			rateStars.text = "@@@";
			reloadStars.text = "@@@";
			recoilStars.text = "@@@@";
			break;
		case "TEC9":
			Globals.currentGun = CurrentGun.TEC9;
			Globals.damage = 2;
			Globals.rateType = RateType.ALL;
			Globals.fireDelay = fireRate[4];
			Globals.reloadDelay = reloadRate[4];
			Globals.magazineSize = 20;
			Globals.recoilMultiplier = recoilValue[2];
			if (Globals.handState == HandState.DUAL)
			{
				Globals.aimPosition = new Vector3(0.983f, 0.16f, -0.5f);
			}
			else if (Globals.handState == HandState.RIGHT)
			{
				Globals.aimPosition = new Vector3(-1.02f, 0.16f, -0.5f);
			}
			gunImage1.spriteName = "Sub_Tec9";
			gunImage2.spriteName = "Sub_Tec9";
			dmgStars.text = "@@";
			rateStars.text = "@@@@";
			reloadStars.text = "@@@@";
			recoilStars.text = "@@";
			break;
		case "Uzi":
			Globals.currentGun = CurrentGun.UZI;
			Globals.damage = 3;
			Globals.rateType = RateType.ALL;
			Globals.fireDelay = fireRate[4];
			Globals.reloadDelay = reloadRate[3];
			Globals.magazineSize = 24;
			Globals.recoilMultiplier = recoilValue[4];
			if (Globals.handState == HandState.DUAL)
			{
				Globals.aimPosition = new Vector3(1f, 0.14f, -0.8f);
			}
			else if (Globals.handState == HandState.RIGHT)
			{
				Globals.aimPosition = new Vector3(-1f, 0.14f, -0.8f);
			}
			gunImage1.spriteName = "Sub_Uzi";
			gunImage2.spriteName = "Sub_Uzi";
			dmgStars.text = "@@@";
			rateStars.text = "@@@@";
			reloadStars.text = "@@@";
			recoilStars.text = "@@@@";
			break;
		}
	}

	/// <summary>
	/// Same layout as setAssaultType for the shotgun list, with the SINGLE fire mode for the whole
	/// class.
	/// </summary>
	private void setShotgunType()
	{
		Globals.fireRate = FireRate.SINGLE;
		switch (currentWeapon)
		{
		case "Benelli":
			Globals.currentGun = CurrentGun.BENELLI;
			Globals.damage = 4;
			Globals.rateType = RateType.SINGLE;
			Globals.fireDelay = fireRate[3];
			// reloadRate[1] = 4 is the longest reload in the table; Remington below uses it too.
			Globals.reloadDelay = reloadRate[1];
			Globals.magazineSize = 10;
			Globals.recoilMultiplier = recoilValue[3];
			if (Globals.handState == HandState.DUAL)
			{
				Globals.aimPosition = new Vector3(0.995f, 0.3f, -0.6f);
			}
			else if (Globals.handState == HandState.RIGHT)
			{
				Globals.aimPosition = new Vector3(-1.005f, 0.3f, -0.6f);
			}
			gunImage1.spriteName = "Shotgun_Benelli";
			gunImage2.spriteName = "Shotgun_Benelli";
			dmgStars.text = "@@@@";
			rateStars.text = "@@@";
			reloadStars.text = "@";
			recoilStars.text = "@@@";
			break;
		case "FN Tactical":
			Globals.currentGun = CurrentGun.FNTACTICAL;
			Globals.damage = 4;
			Globals.rateType = RateType.SINGLE_SEMI;
			Globals.fireDelay = fireRate[2];
			Globals.reloadDelay = reloadRate[2];
			Globals.magazineSize = 14;
			Globals.recoilMultiplier = recoilValue[2];
			if (Globals.handState == HandState.DUAL)
			{
				Globals.aimPosition = new Vector3(1f, 0.22f, -0.75f);
			}
			else if (Globals.handState == HandState.RIGHT)
			{
				Globals.aimPosition = new Vector3(-1f, 0.22f, -0.75f);
			}
			gunImage1.spriteName = "Shotgun_FNTactical";
			gunImage2.spriteName = "Shotgun_FNTactical";
			dmgStars.text = "@@@@";
			rateStars.text = "@@";
			reloadStars.text = "@@";
			recoilStars.text = "@@";
			break;
		// The menu name "Custom" maps to CurrentGun.GUNPACKSHOT. getShotgunWeapon maps back the
		// other way through index 4, which is where getListData adds "Custom".
		case "Custom":
			Globals.currentGun = CurrentGun.GUNPACKSHOT;
			Globals.damage = 3;
			Globals.rateType = RateType.SINGLE_SEMI;
			Globals.fireDelay = fireRate[3];
			Globals.reloadDelay = reloadRate[3];
			Globals.magazineSize = 14;
			Globals.recoilMultiplier = recoilValue[4];
			if (Globals.handState == HandState.DUAL)
			{
				Globals.aimPosition = new Vector3(1f, 0.26f, -0.6f);
			}
			else if (Globals.handState == HandState.RIGHT)
			{
				Globals.aimPosition = new Vector3(-1f, 0.26f, -0.6f);
			}
			gunImage1.spriteName = "Shotgun_Gunpack";
			gunImage2.spriteName = "Shotgun_Gunpack";
			dmgStars.text = "@@@";
			rateStars.text = "@@@";
			reloadStars.text = "@@@";
			recoilStars.text = "@@@";
			break;
		case "Remington":
			Globals.currentGun = CurrentGun.REMINGTON;
			Globals.damage = 5;
			Globals.rateType = RateType.SINGLE;
			Globals.fireDelay = fireRate[3];
			Globals.reloadDelay = reloadRate[1];
			Globals.magazineSize = 2;
			Globals.recoilMultiplier = recoilValue[2];
			if (Globals.handState == HandState.DUAL)
			{
				Globals.aimPosition = new Vector3(1f, 0.3f, -0.75f);
			}
			else if (Globals.handState == HandState.RIGHT)
			{
				Globals.aimPosition = new Vector3(-1f, 0.3f, -0.75f);
			}
			gunImage1.spriteName = "Shotgun_Remington";
			gunImage2.spriteName = "Shotgun_Remington";
			dmgStars.text = "@@@@@";
			rateStars.text = "@@@";
			reloadStars.text = "@";
			recoilStars.text = "@@";
			break;
		case "Sawed Off":
			Globals.currentGun = CurrentGun.SAWEDOFF;
			Globals.damage = 4;
			Globals.rateType = RateType.SINGLE;
			Globals.fireDelay = fireRate[3];
			Globals.reloadDelay = reloadRate[2];
			Globals.magazineSize = 8;
			Globals.recoilMultiplier = recoilValue[4];
			if (Globals.handState == HandState.DUAL)
			{
				Globals.aimPosition = new Vector3(1f, 0.34f, -1f);
			}
			else if (Globals.handState == HandState.RIGHT)
			{
				Globals.aimPosition = new Vector3(-1f, 0.34f, -1f);
			}
			gunImage1.spriteName = "Shotgun_SawedOff";
			gunImage2.spriteName = "Shotgun_SawedOff";
			dmgStars.text = "@@@@";
			rateStars.text = "@@@";
			reloadStars.text = "@@";
			recoilStars.text = "@@@@";
			break;
		}
	}

	/// <summary>
	/// Same layout as setAssaultType for the special list, with the SINGLE fire mode for the whole
	/// class.
	/// </summary>
	private void setSpecialType()
	{
		Globals.fireRate = FireRate.SINGLE;
		switch (currentWeapon)
		{
		case "Launcher 1":
			Globals.currentGun = CurrentGun.LAUNCHER1;
			Globals.damage = 5;
			Globals.rateType = RateType.SINGLE_SEMI;
			Globals.fireDelay = fireRate[3];
			Globals.reloadDelay = reloadRate[2];
			Globals.magazineSize = 12;
			Globals.recoilMultiplier = recoilValue[3];
			if (Globals.handState == HandState.DUAL)
			{
				Globals.aimPosition = new Vector3(1f, 0.18f, -1f);
			}
			else if (Globals.handState == HandState.RIGHT)
			{
				Globals.aimPosition = new Vector3(-1f, 0.18f, -1f);
			}
			gunImage1.spriteName = "Special_GL1";
			gunImage2.spriteName = "Special_GL1";
			dmgStars.text = "@@@@@";
			rateStars.text = "@@@";
			reloadStars.text = "@@";
			recoilStars.text = "@@@";
			break;
		case "Launcher 2":
			Globals.currentGun = CurrentGun.LAUNCHER2;
			Globals.damage = 5;
			Globals.rateType = RateType.SINGLE;
			Globals.fireDelay = fireRate[2];
			Globals.reloadDelay = reloadRate[3];
			Globals.magazineSize = 6;
			Globals.recoilMultiplier = recoilValue[2];
			if (Globals.handState == HandState.DUAL)
			{
				Globals.aimPosition = new Vector3(1f, 0f, -1.2f);
			}
			else if (Globals.handState == HandState.RIGHT)
			{
				Globals.aimPosition = new Vector3(-1f, 0f, -1.2f);
			}
			gunImage1.spriteName = "Special_GL2";
			gunImage2.spriteName = "Special_GL2";
			dmgStars.text = "@@@@@";
			rateStars.text = "@@";
			reloadStars.text = "@@@";
			recoilStars.text = "@@";
			break;
		case "M79":
			Globals.currentGun = CurrentGun.M79;
			Globals.damage = 5;
			Globals.rateType = RateType.SINGLE;
			Globals.fireDelay = fireRate[3];
			// reloadRate[5] = 1 is the quickest reload in the table.
			Globals.reloadDelay = reloadRate[5];
			Globals.magazineSize = 4;
			Globals.recoilMultiplier = recoilValue[3];
			if (Globals.handState == HandState.DUAL)
			{
				Globals.aimPosition = new Vector3(1f, 0.22f, -1f);
			}
			else if (Globals.handState == HandState.RIGHT)
			{
				Globals.aimPosition = new Vector3(-1f, 0.22f, -1f);
			}
			gunImage1.spriteName = "Special_M79";
			gunImage2.spriteName = "Special_M79";
			dmgStars.text = "@@@@@";
			rateStars.text = "@@@";
			reloadStars.text = "@@@@@";
			recoilStars.text = "@@@";
			break;
		// This case is reachable from the popup only when getListData added "RPG", which depends
		// on the unlock. Its magazine holds 1 round.
		case "RPG":
			Globals.currentGun = CurrentGun.RPG;
			Globals.damage = 5;
			Globals.rateType = RateType.SINGLE;
			Globals.fireDelay = fireRate[5];
			Globals.reloadDelay = reloadRate[3];
			Globals.magazineSize = 1;
			Globals.recoilMultiplier = recoilValue[1];
			if (Globals.handState == HandState.DUAL)
			{
				Globals.aimPosition = new Vector3(0.9f, 0.21f, -0.2f);
			}
			else if (Globals.handState == HandState.RIGHT)
			{
				Globals.aimPosition = new Vector3(-0.9f, 0.21f, -0.2f);
			}
			gunImage1.spriteName = "Special_RPG";
			gunImage2.spriteName = "Special_RPG";
			dmgStars.text = "@@@@@";
			rateStars.text = "@@@@@";
			reloadStars.text = "@@@";
			recoilStars.text = "@";
			break;
		}
	}

	/// <summary>
	/// Sets Globals.gunType for the new class, swaps the weapon popup's items, and selects the
	/// first weapon. The stats themselves are written later, when the weapon change reaches
	/// setWeaponType.
	/// </summary>
	private void setNewClass()
	{
		// Class to gun-type mapping used both here and in reverse by loadCurrent: Assault is AUTO,
		// Handgun is HANDGUN, Submachine is SEMI, Shotgun is SHOTGUN, Special is SPECIAL. An
		// unmatched class changes nothing.
		if (currentClass == "Assault")
		{
			Globals.gunType = GunType.AUTO;
			weaponType.items = assaultWeapons;
			// Index 0 requires the list to be filled already, which getListData does in Start.
			weaponType.selection = assaultWeapons[0];
		}
		else if (currentClass == "Handgun")
		{
			Globals.gunType = GunType.HANDGUN;
			weaponType.items = handgunWeapons;
			weaponType.selection = handgunWeapons[0];
		}
		else if (currentClass == "Submachine")
		{
			Globals.gunType = GunType.SEMI;
			weaponType.items = submachineWeapons;
			weaponType.selection = submachineWeapons[0];
		}
		else if (currentClass == "Shotgun")
		{
			Globals.gunType = GunType.SHOTGUN;
			weaponType.items = shotgunWeapons;
			weaponType.selection = shotgunWeapons[0];
		}
		else if (currentClass == "Special")
		{
			Globals.gunType = GunType.SPECIAL;
			weaponType.items = specialWeapons;
			weaponType.selection = specialWeapons[0];
		}
	}

	/// <summary>
	/// Fills the five name lists in a fixed order. The get*Weapon helpers depend on these
	/// positions, so reordering or inserting a name here also needs their index numbers changed.
	/// </summary>
	private void getListData()
	{
		assaultWeapons.Add("AK47");
		assaultWeapons.Add("Gewehr43");
		assaultWeapons.Add("M4 Carbine");
		assaultWeapons.Add("MP40");
		assaultWeapons.Add("P90");
		assaultWeapons.Add("SCAR");
		assaultWeapons.Add("STG");
		assaultWeapons.Add("Type95");
		assaultWeapons.Add("UMP45");
		assaultWeapons.Add("WZ96");
		handgunWeapons.Add("Beretta");
		handgunWeapons.Add("Browning");
		handgunWeapons.Add("Colt 1911");
		handgunWeapons.Add("Anaconda");
		handgunWeapons.Add("Desert Eagle");
		handgunWeapons.Add("Flintlock");
		handgunWeapons.Add("Glock");
		handgunWeapons.Add("Luger");
		handgunWeapons.Add("P38");
		handgunWeapons.Add("Wist94");
		submachineWeapons.Add("KEDR");
		submachineWeapons.Add("MAC10");
		submachineWeapons.Add("MAC11");
		submachineWeapons.Add("MP5N");
		submachineWeapons.Add("TEC9");
		submachineWeapons.Add("Uzi");
		shotgunWeapons.Add("Benelli");
		shotgunWeapons.Add("FN Tactical");
		shotgunWeapons.Add("Remington");
		shotgunWeapons.Add("Sawed Off");
		// "Custom" is added last, giving it index 4, even though its case appears third in
		// setShotgunType.
		shotgunWeapons.Add("Custom");
		specialWeapons.Add("M79");
		specialWeapons.Add("Launcher 1");
		specialWeapons.Add("Launcher 2");
		// "RPG" is index 3 only when this unlock is set. Otherwise specialWeapons holds three
		// names, and index 3 exists only after this Add.
		if (Globals.unlocks.rpg)
		{
			specialWeapons.Add("RPG");
		}
	}

	/// <summary>
	/// Restores the menu from values already in Globals. It turns gunType into a class, CurrentGun
	/// into a weapon name, and handState and bulletType into popup selections, then reapplies each
	/// one through the normal setters.
	/// </summary>
	private void loadCurrent()
	{
		switch (Globals.gunType)
		{
		case GunType.AUTO:
			// The cache is set along with the popup, so Update's class check finds no difference
			// and does not call setNewClass again. A second call would reset the weapon to the
			// first entry.
			currentClass = "Assault";
			weaponClass.selection = "Assault";
			// setNewClass selects the first weapon of the class; the get*Weapon call right after
			// replaces that with the saved gun and also sets currentWeapon.
			setNewClass();
			getAssaultWeapon();
			break;
		case GunType.HANDGUN:
			currentClass = "Handgun";
			weaponClass.selection = "Handgun";
			setNewClass();
			getHandgunWeapon();
			break;
		case GunType.SEMI:
			currentClass = "Submachine";
			weaponClass.selection = "Submachine";
			setNewClass();
			getSubWeapon();
			break;
		case GunType.SHOTGUN:
			currentClass = "Shotgun";
			weaponClass.selection = "Shotgun";
			setNewClass();
			getShotgunWeapon();
			break;
		case GunType.SPECIAL:
			currentClass = "Special";
			weaponClass.selection = "Special";
			setNewClass();
			getSpecialWeapon();
			break;
		}
		// Rewrites the stats for the restored weapon, using the hand state still held in Globals.
		setWeaponType();
		// Only the popup is set here, not currentHands. Update's next comparison against
		// currentHands decides whether setHandType runs again.
		switch (Globals.handState)
		{
		case HandState.RIGHT:
			handsType.selection = "Right";
			break;
		case HandState.LEFT:
			handsType.selection = "Left";
			break;
		case HandState.DUAL:
			handsType.selection = "Dual";
			break;
		}
		setHandType();
		// Like the hand step, this sets only the popup; currentImpact is left for Update to
		// compare against.
		switch (Globals.bulletType)
		{
		case BulletType.NORMAL:
			impactType.selection = "Normal";
			break;
		case BulletType.EXPLOSIVE:
			impactType.selection = "Explosive";
			break;
		case BulletType.BLOOD:
			impactType.selection = "Blood";
			break;
		case BulletType.SMILE:
			impactType.selection = "Smiles";
			break;
		}
		setImpactType();
	}

	/// <summary>
	/// Turns the saved CurrentGun into its position in assaultWeapons and sets both the cache and
	/// the popup, so Update sees no change. If no case matches, currentWeapon is left as it was and
	/// the popup keeps the first entry chosen by setNewClass.
	/// </summary>
	private void getAssaultWeapon()
	{
		switch (Globals.currentGun)
		{
		case CurrentGun.AK47:
			currentWeapon = assaultWeapons[0];
			weaponType.selection = assaultWeapons[0];
			break;
		case CurrentGun.GEWEHR:
			currentWeapon = assaultWeapons[1];
			weaponType.selection = assaultWeapons[1];
			break;
		case CurrentGun.M4:
			currentWeapon = assaultWeapons[2];
			weaponType.selection = assaultWeapons[2];
			break;
		case CurrentGun.MP40:
			currentWeapon = assaultWeapons[3];
			weaponType.selection = assaultWeapons[3];
			break;
		case CurrentGun.P90:
			currentWeapon = assaultWeapons[4];
			weaponType.selection = assaultWeapons[4];
			break;
		case CurrentGun.SCAR:
			currentWeapon = assaultWeapons[5];
			weaponType.selection = assaultWeapons[5];
			break;
		case CurrentGun.STG:
			currentWeapon = assaultWeapons[6];
			weaponType.selection = assaultWeapons[6];
			break;
		case CurrentGun.TYPE95:
			currentWeapon = assaultWeapons[7];
			weaponType.selection = assaultWeapons[7];
			break;
		case CurrentGun.UMP45:
			currentWeapon = assaultWeapons[8];
			weaponType.selection = assaultWeapons[8];
			break;
		case CurrentGun.WZ96:
			currentWeapon = assaultWeapons[9];
			weaponType.selection = assaultWeapons[9];
			break;
		}
	}

	/// <summary>
	/// Same reverse lookup for handguns. CurrentGun.BARRETTA maps to index 0, the "Beretta" entry.
	/// </summary>
	private void getHandgunWeapon()
	{
		switch (Globals.currentGun)
		{
		case CurrentGun.BARRETTA:
			currentWeapon = handgunWeapons[0];
			weaponType.selection = handgunWeapons[0];
			break;
		case CurrentGun.BROWNING:
			currentWeapon = handgunWeapons[1];
			weaponType.selection = handgunWeapons[1];
			break;
		case CurrentGun.COLT1911:
			currentWeapon = handgunWeapons[2];
			weaponType.selection = handgunWeapons[2];
			break;
		case CurrentGun.ANACONDA:
			currentWeapon = handgunWeapons[3];
			weaponType.selection = handgunWeapons[3];
			break;
		case CurrentGun.DESERTEAGLE:
			currentWeapon = handgunWeapons[4];
			weaponType.selection = handgunWeapons[4];
			break;
		case CurrentGun.FLINTLOCK:
			currentWeapon = handgunWeapons[5];
			weaponType.selection = handgunWeapons[5];
			break;
		case CurrentGun.GLOCK18C:
			currentWeapon = handgunWeapons[6];
			weaponType.selection = handgunWeapons[6];
			break;
		case CurrentGun.LUGER:
			currentWeapon = handgunWeapons[7];
			weaponType.selection = handgunWeapons[7];
			break;
		case CurrentGun.P38:
			currentWeapon = handgunWeapons[8];
			weaponType.selection = handgunWeapons[8];
			break;
		case CurrentGun.WIST94:
			currentWeapon = handgunWeapons[9];
			weaponType.selection = handgunWeapons[9];
			break;
		}
	}

	/// <summary>
	/// Same reverse lookup for submachine guns. The indices follow the order in which getListData
	/// adds them.
	/// </summary>
	private void getSubWeapon()
	{
		switch (Globals.currentGun)
		{
		case CurrentGun.KEDR:
			currentWeapon = submachineWeapons[0];
			weaponType.selection = submachineWeapons[0];
			break;
		case CurrentGun.MAC10:
			currentWeapon = submachineWeapons[1];
			weaponType.selection = submachineWeapons[1];
			break;
		case CurrentGun.MAC11:
			currentWeapon = submachineWeapons[2];
			weaponType.selection = submachineWeapons[2];
			break;
		case CurrentGun.MP5N:
			currentWeapon = submachineWeapons[3];
			weaponType.selection = submachineWeapons[3];
			break;
		case CurrentGun.TEC9:
			currentWeapon = submachineWeapons[4];
			weaponType.selection = submachineWeapons[4];
			break;
		case CurrentGun.UZI:
			currentWeapon = submachineWeapons[5];
			weaponType.selection = submachineWeapons[5];
			break;
		}
	}

	/// <summary>
	/// Same reverse lookup for shotguns. GUNPACKSHOT maps to index 4, where getListData places
	/// "Custom".
	/// </summary>
	private void getShotgunWeapon()
	{
		switch (Globals.currentGun)
		{
		case CurrentGun.BENELLI:
			currentWeapon = shotgunWeapons[0];
			weaponType.selection = shotgunWeapons[0];
			break;
		case CurrentGun.FNTACTICAL:
			currentWeapon = shotgunWeapons[1];
			weaponType.selection = shotgunWeapons[1];
			break;
		case CurrentGun.REMINGTON:
			currentWeapon = shotgunWeapons[2];
			weaponType.selection = shotgunWeapons[2];
			break;
		case CurrentGun.SAWEDOFF:
			currentWeapon = shotgunWeapons[3];
			weaponType.selection = shotgunWeapons[3];
			break;
		case CurrentGun.GUNPACKSHOT:
			currentWeapon = shotgunWeapons[4];
			weaponType.selection = shotgunWeapons[4];
			break;
		}
	}

	/// <summary>
	/// Same reverse lookup for special weapons. The RPG case reads index 3, which exists only when
	/// the RPG unlock added that entry in getListData.
	/// </summary>
	private void getSpecialWeapon()
	{
		switch (Globals.currentGun)
		{
		case CurrentGun.M79:
			currentWeapon = specialWeapons[0];
			weaponType.selection = specialWeapons[0];
			break;
		case CurrentGun.LAUNCHER1:
			currentWeapon = specialWeapons[1];
			weaponType.selection = specialWeapons[1];
			break;
		case CurrentGun.LAUNCHER2:
			currentWeapon = specialWeapons[2];
			weaponType.selection = specialWeapons[2];
			break;
		case CurrentGun.RPG:
			currentWeapon = specialWeapons[3];
			weaponType.selection = specialWeapons[3];
			break;
		}
	}
}
