/*
 * Checks that the weapon menu turns popup choices into the firing settings in Globals, restores
 * those choices when its scene is built again, and locks guns that need an upgrade. OpenMenu
 * builds the menu with four stat labels, two gun images, four popups and the lock control with its
 * label and play button. It loads the scene as the given level and runs two frames. Choose changes
 * one popup inside a frame and then runs one more frame. Most popups start with a single item, and
 * the tests rely on the menu filling in its item lists.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The weapon menu's choices and the lock on guns outside the free list.</summary>
public class WeaponMenuTests : World
{
    FreeShootMenuController menu;
    LockControl lockControl;

    /// <summary>
    /// Level 2 is the default; the lock test also loads the menu as level 7.
    /// </summary>
    void OpenMenu(int level = 2)
    {
        Scene(() =>
        {
            menu = Make<FreeShootMenuController>("WeaponMenu");
            menu.dmgStars = Make<UILabel>("Damage");
            menu.rateStars = Make<UILabel>("Rate");
            menu.reloadStars = Make<UILabel>("Reload");
            menu.recoilStars = Make<UILabel>("Recoil");
            menu.gunImage1 = Make<UISprite>("Image1");
            menu.gunImage2 = Make<UISprite>("Image2");
            menu.weaponClass = Popup("Class", "Assault", "Assault", "Handgun", "Submachine", "Shotgun", "Special");
            menu.weaponType = Popup("Type", "AK47");
            menu.handsType = Popup("Hands", "Right", "Right", "Left", "Dual");
            menu.impactType = Popup("Impact", "Normal");
            lockControl = Make<LockControl>("Lock");
            lockControl.lockLabel = Obj("LockLabel");
            lockControl.playButton = Make<Play_FSMenu>("Play").gameObject;
        }, level);
        Engine.Frames(2);
    }

    /// <summary>
    /// The second frame gives the menu time to react to the change before the test asserts.
    /// </summary>
    void Choose(UIPopupList popup, string value)
    {
        Engine.Frame(() => popup.selection = value);
        Engine.Frame();
    }

    [Fact]
    public void ChoicesWriteTheFiringSettingsAndTheMenuRestoresThemWhenOpenedAgain()
    {
        OpenMenu();
        Assert.Equal(CurrentGun.AK47, Globals.currentGun);
        Assert.Equal(30, Globals.magazineSize);
        // Opening with fresh Globals selects the AK47, with a 30-round magazine and four damage
        // stars.
        Assert.Equal("@@@@", menu.dmgStars.text);

        Choose(menu.weaponClass, "Handgun");
        Assert.Equal("Beretta", menu.weaponType.selection);
        Assert.Equal(GunType.HANDGUN, Globals.gunType);
        Assert.Equal(CurrentGun.BARRETTA, Globals.currentGun);
        Assert.Equal(FireRate.SINGLE, Globals.fireRate);
        Assert.Equal(16, Globals.magazineSize);
        Assert.Equal(0.06f, Globals.fireDelay);
        Assert.Equal("Handgun_Baretta", menu.gunImage1.spriteName);
        Choose(menu.weaponType, "Desert Eagle");
        Choose(menu.handsType, "Dual");
        Assert.Equal(HandState.DUAL, Globals.handState);
        Assert.True(menu.gunImage1.enabled && menu.gunImage2.enabled);
        // The aim position after choosing Dual is saved so that it can be compared after the
        // reopen.
        Vector3 aim = Globals.aimPosition;
        Choose(menu.impactType, "Blood");
        Assert.Equal(BulletType.BLOOD, Globals.bulletType);

        // Reopening builds every object again, so these selections can only come from what the
        // earlier choices left in Globals or PlayerPrefs.
        OpenMenu();
        Assert.Equal("Handgun", menu.weaponClass.selection);
        Assert.Equal("Desert Eagle", menu.weaponType.selection);
        Assert.Equal("Dual", menu.handsType.selection);
        Assert.Equal("Blood", menu.impactType.selection);
        Assert.Equal(CurrentGun.DESERTEAGLE, Globals.currentGun);
        Assert.Equal(aim, Globals.aimPosition);
        Choose(menu.handsType, "Left");
        // Choosing the left hand moves the aim to (0, -5, 0), and the next reopen must leave it
        // there.
        Assert.Equal(new Vector3(0, -5, 0), Globals.aimPosition);
        OpenMenu();
        Assert.Equal(new Vector3(0, -5, 0), Globals.aimPosition);
    }

    [Fact]
    public void SmilesAppearOnceUnlockedAndTheChoiceIsKept()
    {
        OpenMenu();
        // Without the unlock, the impact list holds exactly these three items, in this order.
        Assert.Equal(new[] { "Normal", "Explosive", "Blood" }, menu.impactType.items);
        Globals.unlocks.smile = true;
        OpenMenu();
        Assert.Contains("Smiles", menu.impactType.items);
        Choose(menu.impactType, "Smiles");
        Assert.Equal(BulletType.SMILE, Globals.bulletType);
        OpenMenu();
        Assert.Equal("Smiles", menu.impactType.selection);
        Assert.Equal(BulletType.SMILE, Globals.bulletType);
    }

    [Fact]
    public void TheRpgIsOfferedOnlyOnceUnlocked()
    {
        OpenMenu();
        // The Special class choice survives the reopen below, so RPG is picked from its list
        // without choosing the class again.
        Choose(menu.weaponClass, "Special");
        Assert.DoesNotContain("RPG", menu.weaponType.items);
        Globals.unlocks.rpg = true;
        OpenMenu();
        Choose(menu.weaponType, "RPG");
        Assert.Equal(CurrentGun.RPG, Globals.currentGun);
        // The RPG holds a single round.
        Assert.Equal(1, Globals.magazineSize);
    }

    [Theory]
    [InlineData(0, 2)]
    [InlineData(1, 7)]
    public void ALockedGunShowsTheLockHidesPlayAndAsksForTheUpgradeOncePerPick(int adsState, int level)
    {
        Globals.adsState = adsState;
        OpenMenu(level);
        Assert.False(lockControl.lockLabel.activeSelf);
        Assert.True(lockControl.playButton.activeSelf);
        // The bottom advertisement is logged once when adsState is 0 and never when it is 1.
        Assert.Equal(1 - adsState, Logged("Activity addAdvertisementBottom"));

        Choose(menu.weaponClass, "Handgun");
        Choose(menu.weaponType, "Colt 1911");
        // Five extra frames with no new pick must not log the upgrade message again, which the
        // count of 1 confirms.
        Engine.Frames(5);
        Assert.True(lockControl.lockLabel.activeSelf);
        Assert.False(lockControl.playButton.activeSelf);
        Assert.Equal(1, Logged("Activity UpgradeMessage"));
        // Glock is also locked and logs a second message; Browning is free and brings the play
        // button back.
        Choose(menu.weaponType, "Glock");
        Assert.Equal(2, Logged("Activity UpgradeMessage"));
        Choose(menu.weaponType, "Browning");
        Assert.True(lockControl.playButton.activeSelf);
        // Any logged line that contains Exception fails the test, which covers errors raised while
        // switching guns.
        Assert.DoesNotContain(Engine.log, l => l.Contains("Exception"));
    }
}
