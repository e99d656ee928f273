/*
 * Drives whole levels through text commands and reads the live scene back. Each test calls Start
 * with an optional save writer, picks a camp with NewGame and enters a level. It then checks
 * panels, labels and game state after clicks, presses, releases and waits. The two helpers read
 * the enemy container and turn a scene object into screen pixels, so taps and aims can target what
 * is drawn. Some tests reach the managers' static state directly to hand out powerups, drop items
 * or fire a weapon.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs of a level: loading, aiming and firing, weapons, waves, drops, powerups, the partner, pause.
/// </summary>
public class LevelTests : TestGame
{
    /// <summary>
    /// Every Enemy anywhere under the enemy container, in hierarchy order; tests that need a
    /// particular one sort or filter the result.
    /// </summary>
    static Enemy[] Enemies()
    {
        return GameManager.EnemyContainer.GetComponentsInChildren<Enemy>();
    }

    /// <summary>
    /// Screen pixel position of the object's transform through the main camera, used to build press
    /// and release commands aimed at an enemy or a drop.
    /// </summary>
    static Vector3 OnScreen(Component p_thing)
    {
        return Camera.main.WorldToScreenPoint(p_thing.transform.position);
    }

    [Fact]
    public void LoadingScreenGoesHomeOrIntoTheLevel()
    {
        Start();
        NewGame("campSelectLakebottomButton");
        Do("click doneButton", "wait 2");
        Sees("loadingPanel", "label levelLabel: LEVEL 01", "label tipLabel: ", "continueButton", "homeButton");

        // Home from the loading screen returns to the main menu without entering the level, and a
        // new campaign can then be started again.
        Do("click loadingPanel/homeButton", "wait 2");
        Sees("panels: sharedUIPanel, mainPanel", "newGameButton");

        NewGame("campSelectLakebottomButton");
        // Continue on the loading screen starts play: the game panel shows with a full flag and
        // the slingshot, and GameStarted is set.
        Do("click doneButton", "wait 2", "click continueButton", "wait 1");
        Sees("gamePanel", "pauseButton", "flag health: 100", "weapon: MARSHMALLOW_SLINGSHOT");
        SeesNo("loadingPanel");
        Assert.True(GameManager.GameStarted);
    }

    [Fact]
    public void HeldShotChargesHitsAndKillsThenAnEmptyWeaponAlerts()
    {
        Start(() => SaveMedals(600));
        NewGame("campSelectLakebottomButton", 2);
        IntoLevel();
        Do("click inGameWeaponSlot2");
        Sees("weapon: MUD_CANNON, ammo 15");
        // Waits up to ten seconds for an enemy drawn left of x 600 before the charged shot.
        Assert.True(Until(() => Enemies().Any(e => OnScreen(e).x < 600f), 10f));

        // Holding the press for 1.1 seconds fills the power meter past 0.99 before release.
        Do("press 500 400", "wait 1.1");
        Assert.True(GameManager.Player.powerMeter.value > 0.99f);
        Enemy l_rat = Enemies().OrderBy(e => e.transform.position.x).First();
        Vector3 l_at = OnScreen(l_rat);
        Do("release " + (l_at.x - 40f) + " " + l_at.y, "wait 1");
        // Unity's overloaded == makes a destroyed Enemy equal null, so this proves the kill; one
        // round is spent and one medal gained.
        Assert.True(l_rat == null, "the rat lived" + Screen());
        Sees("weapon: MUD_CANNON, ammo 14", "medals: 1");

        // Fourteen quick taps spend the remaining 14 rounds; the alert appears only on a shot
        // fired at zero, not on reaching zero.
        for (int i = 0; i < 14; i++) Do("press 500 400", "release 500 400");
        Sees("weapon: MUD_CANNON, ammo 0");
        SeesNo("NO AMMO");
        Do("press 500 400", "release 500 400");
        Sees("label noAmmoAlert: NO AMMO");
    }

    [Fact]
    public void WeaponSlotSwitchesTheActiveWeapon()
    {
        Start(() => SaveMedals(300));
        NewGame("campSelectLakebottomButton", 1);
        IntoLevel();
        Assert.False(Program.FindActive("inGameWeaponSlot2").GetComponent<UIButton>().isEnabled);

        Do("click inGameWeaponSlot1");
        Sees("weapon: LB_WATER_SOAKER, ammo 20", "label ammoLabel: 20");
        // The player sprite is switched to the weapon's character sprite name with "0001"
        // appended.
        Assert.Equal(Constants.Sprites.Game.WEAPON_CHARACTER[(int)Enums.Weapon.LB_WATER_SOAKER] + "0001", GameManager.PlayerSprite.spriteName);

        Do("click inGameWeaponSlot0");
        Sees("weapon: MARSHMALLOW_SLINGSHOT, ammo unlimited");
    }

    [Fact]
    public void WavesComeFromTheLevelFileWithIntrosForNewEnemies()
    {
        Start();
        NewGame("campSelectLakebottomButton");
        Do("click doneButton", "wait 2", "click continueButton");
        Assert.True(WaitFor("newEnemyScreen", 8f, false));
        Do("wait 0.5");
        Sees("label nameLabel: Rat", "TAP TO CONTINUE");
        SeesNo("pauseButton");
        // The intro pauses the game and hides the pause button while the first wave still holds 4
        // enemies; the sampled position must not move during the next second.
        Assert.True(GameManager.IsPaused);
        Assert.Equal(4, GameManager.RemainingWaveEnemies);
        Vector3 l_at = Enemies()[0].transform.position;
        Do("wait 1");
        Assert.Equal(l_at, Enemies()[0].transform.position);

        // A tap dismisses the intro, and the enemy moves again.
        Do("press 900 700", "release 900 700", "wait 1");
        SeesNo("newEnemyScreen");
        Sees("pauseButton");
        Assert.NotEqual(l_at, Enemies()[0].transform.position);

        // Each kind is introduced once: the other rats just come, then the spider's intro shows.
        Assert.True(WaitFor("label nameLabel: Spider", 60f, false));
        // The spider's intro comes with wave index 1 while three rats are still on the field.
        Assert.Equal(1, GameManager.CurrentWave);
        Assert.Equal(3, Enemies().Count(e => e is RatEnemy));
    }

    [Fact]
    public void TappedDropsGiveMedalsAmmoAndAPowerup()
    {
        Start(() => SaveMedals(300));
        NewGame("campSelectLakebottomButton", 1);
        IntoLevel();
        // One of each drop is spawned at the first enemy directly: 61 medals, soaker ammo and a
        // GRETCHEN powerup.
        Transform l_from = Enemies()[0].transform;
        GameManager.DropMedals(61, l_from);
        GameManager.DropAmmo(Enums.Weapon.LB_WATER_SOAKER, l_from);
        GameManager.DropPowerup(Enums.Powerup.GRETCHEN, l_from);
        Do("wait 0.5");

        // Each drop is tapped at its own screen position; collecting it removes it from the
        // pickups container.
        foreach (Drop l_drop in GameManager.PickupsContainer.GetComponentsInChildren<Drop>())
        {
            Vector3 l_at = OnScreen(l_drop);
            Do("press " + l_at.x + " " + l_at.y, "release " + l_at.x + " " + l_at.y);
        }
        Do("wait 1");
        Sees("medals: 61");
        Assert.Equal(0, GameManager.PickupsContainer.childCount);
        Assert.Equal("40", Program.FindActive("inGameWeaponSlot1").GetComponent<InGameWeaponSlot>().ammoLabel.text);
        Assert.Equal(Constants.Sprites.Game.POWERUP[(int)Enums.Powerup.GRETCHEN], WeaponManager.PowerupSlot.powerupSprite.spriteName);
    }

    [Fact]
    public void PowerupsRaiseTheFlagFreezeAndDestroyAll()
    {
        Start();
        NewGame("campSelectLakebottomButton");
        IntoLevel();
        // Waits for enemies to bring the flag to 80 so the raise that follows is visible.
        Assert.True(WaitFor("flag health: 80", 30f));

        float l_flag = GameManager.FlagAnchor.localPosition.y;
        WeaponManager.PickupPowerup(Enums.Powerup.GRETCHEN);
        Do("click inGamePowerupSlot", "wait 1");
        Sees("flag health: 100");
        Assert.True(GameManager.FlagAnchor.localPosition.y > l_flag, "the flag did not go up" + Screen());

        Assert.True(WaitFor("enemy RatEnemy at (", 10f));
        // ARMAND freezes enemies: a position taken 0.1 seconds after use is unchanged a second
        // later.
        WeaponManager.PickupPowerup(Enums.Powerup.ARMAND);
        Do("click inGamePowerupSlot", "wait 0.1");
        Vector3 l_at = Enemies()[0].transform.position;
        Do("wait 1");
        Assert.Equal(l_at, Enemies()[0].transform.position);

        WeaponManager.PickupPowerup(Enums.Powerup.SLIMEY);
        Do("click inGamePowerupSlot", "wait 1");
        SeesNo("enemy RatEnemy at");

        // A rat a shot kills in the frame a powerup destroys all is counted off the wave once.
        Assert.True(Until(() => Enemies().Any(e => e is RatEnemy) && !GameManager.IsPaused, 20f));
        // Example: 6 left in the wave with 3 on the field must end at 3, so the rat hit just
        // before SQUIRT is not subtracted twice.
        int l_left = GameManager.RemainingWaveEnemies, l_enemies = Enemies().Length;
        Enemy l_rat = Enemies().First(e => e is RatEnemy);
        // Fires and passes the newest projectile to Hit by hand, so the kill and the destroy-all
        // land with no wait between them.
        WeaponManager.ActiveWeapon.Fire(l_rat.transform.position, 1f, Vector3.zero);
        l_rat.Hit(WeaponManager.ActiveWeapon, GameManager.ProjectileContainer.GetComponentsInChildren<Projectile>().Last());
        WeaponManager.PickupPowerup(Enums.Powerup.SQUIRT);
        Do("click inGamePowerupSlot");
        Assert.Equal(l_left - l_enemies, GameManager.RemainingWaveEnemies);
    }

    [Fact]
    public void BoughtPartnerFiresByItself()
    {
        Start(() => SaveMedals(1500));
        NewGame("campSelectLakebottomButton", 5);
        IntoLevel();
        Assert.True(GameManager.PartnerTransform.gameObject.activeInHierarchy);

        bool l_shot = false;
        // Polls every quarter second for up to 10 seconds, stopping at the first projectile.
        for (int i = 0; i < 40 && !l_shot; i++)
        {
            Do("wait 0.25");
            l_shot = GameManager.ProjectileContainer.childCount > 0;
        }
        Assert.True(l_shot, "the partner never fired" + Screen());
    }

    [Fact]
    public void DayOfTheDreadPartnersHairSprayLeavesTheShotsInPlay()
    {
        Start(() => SaveInt("Player::CoinSaveLoadKey_DOTD_::MedalCount", 1500));
        AppStore.SetApproveForTests(true);
        Do("click newEpisodeButton1", "wait 3", "click getNowButton", "wait 1");
        NewGame("campSelectSunnySmilesButton", 5);
        IntoLevel();

        // The partner's sprays hit for 20 seconds.
        Assert.False(Until(() => GameManager.ProjectileContainer == null, 20f), "the shots' container went" + Screen());
        // Besides the shots' container surviving 20 seconds of sprays, no exception text may
        // appear in the log.
        Assert.DoesNotContain("Exception", Log.ToString());
    }

    [Fact]
    public void PauseHoldsTheGameResumesAndQuitsToTheMenu()
    {
        Start();
        NewGame("campSelectLakebottomButton");
        IntoLevel();
        // A position sampled while paused is unchanged a second later and changes again after
        // resume.
        Do("click pauseButton", "wait 1");
        Sees("pausePanel", "resumeButton", "label levelLabel: LEVEL 01");
        Vector3 l_at = Enemies()[0].transform.position;
        Do("wait 1");
        Assert.Equal(l_at, Enemies()[0].transform.position);

        Do("click resumeButton", "wait 1");
        SeesNo("pausePanel");
        Assert.NotEqual(l_at, Enemies()[0].transform.position);

        Do("click pauseButton", "wait 1", "click pausePanel/homeButton", "wait 0.5");
        Sees("yesButton", "noButton");
        Do("click pausePanel/noButton", "wait 0.5");
        Sees("resumeButton");
        // Kept so the next level can show each of these enemies destroyed.
        Enemy[] l_left = Enemies();
        Do("click pausePanel/homeButton", "wait 0.5", "click pausePanel/yesButton", "wait 2");
        Sees("panels: sharedUIPanel, mainPanel", "newGameButton");
        Assert.False(GameManager.IsPaused);

        // The next level begins without the enemies of the one left.
        NewGame("campSelectLakebottomButton");
        IntoLevel();
        Assert.All(l_left, e => Assert.True(e == null, "an enemy of the quit level is still there" + Screen()));
    }
}
