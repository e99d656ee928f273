/*
 * Tests single rules behind the gameplay by calling game code directly: medal splits, spawn-lane
 * balance, flag health, audio source reuse, parsing of data files under another culture, per-skin
 * medal caps, moving plain saves into ZPlayerPrefs, shot power limits, weighted drops, wave list
 * edits and the window stack. Most tests call Start first so the managers' static state is live.
 * The wave test needs no scene, and the window test resets the engine and builds its own panels.
 * The culture and spawn-lane tests put shared state back before finishing.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on, each group through the game's own code in a scene the host builds.
/// </summary>
public class RuleTests : TestGame
{
    /// <summary>
    /// An enemy whose drop weights the test gives (the shipped enemies have none, so drop at random).
    /// </summary>
    class WeightedEnemy : Enemy
    {
        /// <summary>
        /// Data the test builds from edited XML, returned in place of any loaded enemy data.
        /// </summary>
        public EnemyData data;
        public override EnemyData GetData() { return data; }
        /// <summary>
        /// Reports one current enemy of this kind.
        /// </summary>
        public override int HowManyCurrently() { return 1; }
    }

    /// <summary>
    /// Clears old pickups, drops the amount, then counts Medal components, inactive ones included,
    /// as gold, silver and bronze.
    /// </summary>
    static int[] Medals(int p_amount)
    {
        foreach (Transform l_old in GameManager.PickupsContainer) Object.DestroyImmediate(l_old.gameObject);
        GameManager.DropMedals(p_amount, GameManager.PickupsContainer);
        Medal[] l_medals = GameManager.PickupsContainer.GetComponentsInChildren<Medal>(true);
        return new[] { Enums.Currency.GOLD_MEDAL, Enums.Currency.SILVER_MEDAL, Enums.Currency.BRONZE_MEDAL }
            .Select(c => l_medals.Count(m => m.MedalType == c)).ToArray();
    }

    [Fact]
    public void MedalDropsSplitIntoGoldSilverAndBronze()
    {
        Start();
        // The expected counts fit gold 50, silver 10, bronze 1, largest first: 67 = 50 + 10 + 7
        // and 49 = 4 × 10 + 9; zero drops nothing.
        Assert.Equal(new[] { 1, 1, 7 }, Medals(67));
        Assert.Equal(new[] { 2, 0, 0 }, Medals(100));
        Assert.Equal(new[] { 0, 4, 9 }, Medals(49));
        Assert.Equal(new[] { 0, 0, 0 }, Medals(0));
    }

    [Fact]
    public void SpawnLanesStayEvenlyFilled()
    {
        Start();
        float l_bottom = GameManager.EnemySpawnStartBottomY, l_land = GameManager.EnemySpawnLandStartY;
        // Five equal bands between the two spawn heights.
        float l_height = (l_bottom - l_land) / 5f;
        List<float> l_taken = new List<float>();
        // Lanes left from earlier play even out first: a pick never goes to the busiest lane.
        for (int i = 0; i < 60; i++) l_taken.Add(GameManager.EnemyLandSpawnY);

        // A pick's band is its distance below the bottom start over the band height: bottom 10,
        // land 0, height 2 and y 5 give band 2.
        int[] l_lanes = new int[5];
        for (int i = 0; i < 100; i++)
        {
            float l_y = GameManager.EnemyLandSpawnY;
            l_taken.Add(l_y);
            Assert.InRange(l_y, Mathf.Min(l_bottom, l_land), Mathf.Max(l_bottom, l_land));
            l_lanes[(int)((l_bottom - l_y) / l_height)]++;
        }
        // Fullest and emptiest bands may differ by at most 2 over the 100 picks.
        Assert.True(l_lanes.Max() - l_lanes.Min() <= 2, string.Join(",", l_lanes));
        // Every pick was recorded so each lane it took can be released here.
        foreach (float l_y in l_taken) GameManager.EnemyLandRemoveFromLane(l_y);
    }

    [Fact]
    public void FlagHealthIsClampedAndADownedFlagFailsTheLevel()
    {
        Start();
        NewGame("campSelectLakebottomButton");
        IntoLevel();
        // 260 damage on the flag floors health at 0 rather than going negative, and fails the
        // level.
        GameManager.HitFlag(250f);
        GameManager.HitFlag(10f);
        Assert.Equal(0f, GameManager.Health);
        Assert.Equal(Enums.LevelStatus.FAILED, GameManager.LevelStatus);
        // A wave completing after failure neither changes the status nor advances the wave.
        GameManager.WaveComplete();
        Assert.Equal(Enums.LevelStatus.FAILED, GameManager.LevelStatus);
        Assert.Equal(0, GameManager.CurrentWave);

        // A hit on the downed flag starts no second failure.
        Do("wait 1");
        Assert.Single(GameManager.GameScreen.GetComponentsInChildren<Transform>(true), t => t.name == "LevelCompleteAnimation");
    }

    [Fact]
    public void APausedSoundKeepsItsSourceWhileAnotherPlays()
    {
        Start();
        string l_music = Constants.Audio.Music.MENUS_LOOP;
        Assert.True(AudioManager.IsSoundPlaying(l_music));
        // While the music is paused, the tap must take another source, the only one playing,
        // centered at pan 0; resuming plays the music from its kept source.
        AudioManager.PauseAllSounds();
        Assert.False(AudioManager.IsSoundPlaying(l_music));

        AudioManager.PlaySound(Constants.Audio.SFX.Buttons.DEFAULT);
        AudioSource l_tap = Camera.main.GetComponentsInChildren<AudioSource>().Single(a => a.isPlaying);
        Assert.Equal(Constants.Audio.SFX.Buttons.DEFAULT, l_tap.clip.name);
        Assert.Equal(0f, l_tap.panStereo);
        AudioManager.ResumeAllSounds();
        Assert.True(AudioManager.IsSoundPlaying(l_music));
    }

    [Fact]
    public void DataDecimalsReadTheSameUnderACommaLocale()
    {
        CultureInfo l_was = CultureInfo.CurrentCulture;
        // Comma as decimal separator and dot as group separator, so reading data with the current
        // culture would split numbers differently.
        CultureInfo l_comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
        l_comma.NumberFormat.NumberDecimalSeparator = ",";
        l_comma.NumberFormat.NumberGroupSeparator = ".";
        CultureInfo.CurrentCulture = l_comma;
        try
        {
            Assert.Equal(2.5f, new LevelData((TextAsset)Resources.Load("Data/Levels/LAKEBOTTOM/Default/Level1")).Waves[0].maxTimeBetweenEnemies);
            Assert.Equal(0.2f, new WeaponData((TextAsset)Resources.Load("Data/Weapons/MarshmallowSlingshotWeapon")).ShotRadius());
            string l_rat = ((TextAsset)Resources.Load("Data/Enemies/RatEnemy")).text;
            // The rat file's MoveSpeed is edited in memory to 10.5 to test a decimal in enemy
            // data.
            Assert.Equal(10.5f, new EnemyData(new TextAsset(l_rat.Replace("<MoveSpeed>10<", "<MoveSpeed>10.5<"))).MoveSpeed);
        }
        finally
        {
            // Restored even if an assertion throws, so later tests run under the original culture.
            CultureInfo.CurrentCulture = l_was;
        }
    }

    [Fact]
    public void MedalCountIsClampedPerSkin()
    {
        Start();
        // The label caps at 999,999, and a purchase larger than the balance leaves 0, not a
        // negative count.
        GameManager.AddMedals(1500000);
        Assert.Equal("999,999", SharedUIManager.MedalCountLabel.text);
        GameManager.Purchase(2000000);
        Assert.Equal("0", SharedUIManager.MedalCountLabel.text);

        // Medals added under DayOfTheDread count only while that skin is current, and the cap
        // holds there too.
        GameManager.AddMedals(7, Enums.GameSkin.DayOfTheDread);
        Assert.False(GameManager.CanAfford(7));
        LevelManager.Skin = Enums.GameSkin.DayOfTheDread;
        Assert.True(GameManager.CanAfford(7));
        GameManager.AddMedals(1500000);
        Assert.Equal("999,999", SharedUIManager.MedalCountLabel.text);
        LevelManager.Skin = Enums.GameSkin.Default;
        // The label is refreshed by hand after switching back; it shows the default skin's 0.
        GameManager.UpdateMedalCountLabel();
        Assert.Equal("0", SharedUIManager.MedalCountLabel.text);
    }

    [Fact]
    public void OldPlainSavesMoveIntoTheEncryptedStore()
    {
        // Old keys go into plain PlayerPrefs; only the unlock flag is written through SaveInt.
        Start(() =>
        {
            PlayerPrefs.SetInt("Player::LAKEBOTTOM::MedalCount", 30);
            PlayerPrefs.SetInt("Player::SUNNY_SMILES::MedalCount", 12);
            PlayerPrefs.SetInt("Player::LAKEBOTTOM::Level", 2);
            PlayerPrefs.SetInt("Powerup::GRETCHEN::Ammo", 3);
            SaveInt("Weapon::MUD_CANNON::Unlocked", 1);
            PlayerPrefs.SetString("Weapon::MUD_CANNON::Upgrade Level", "UPGRADE_1");
        });
        Sees("lakebottomButton");
        Assert.Equal(2, Saved("Player::LAKEBOTTOM::Level"));

        Do("click lakebottomButton", "wait 2");
        // Both camps' medals merge into one key: 30 + 12 = 42, with 0 under the episode key.
        Sees("medals: 42");
        Assert.Equal(2, GameManager.CurrentLevel);
        Assert.Equal(42, Saved("Player::CoinSaveLoadKey::MedalCount"));
        Assert.Equal(0, Saved("Player::CoinSaveLoadKey_DOTD_::MedalCount"));
        Assert.Equal(3, Saved("Powerup::GRETCHEN::Ammo"));
        // The upgrade level and unlock state are read back through ZPlayerPrefs after the move.
        Assert.Equal("UPGRADE_1", ZPlayerPrefs.GetString("Weapon::MUD_CANNON::Upgrade Level", ""));
        Assert.True(WeaponManager.IsUnlocked(Enums.Weapon.MUD_CANNON));
    }

    [Fact]
    public void NewGameOverAnOldPlainSaveStartsAtTheFirstLevel()
    {
        Start(() => PlayerPrefs.SetInt("Player::LAKEBOTTOM::Level", 2));
        // Confirming a new game over a plain-key save starts at level index 0, shown as "LEVEL
        // 01".
        Do("click newGameButton", "wait 0.5", "click campSelectLakebottomButton", "wait 0.5", "click yesButton", "wait 2");
        Assert.Equal(0, GameManager.CurrentLevel);
        Do("click doneButton", "wait 2");
        Sees("label levelLabel: LEVEL 01");
    }

    [Fact]
    public void ShotPowerAndDamageAreClamped()
    {
        Start(() => SaveMedals(900));
        NewGame("campSelectLakebottomButton", 3);
        IntoLevel();
        Vector3 l_ahead = GameManager.PlayerShotStarting.position + Vector3.right;
        // Horizontal speed and damage multiplier of a shot at that power.
        System.Func<float, float[]> l_shot = p_power =>
        {
            // Fires with no extra velocity, takes the newest projectile and waits 0.034 seconds
            // before reading its x velocity and damage multiplier.
            WeaponManager.ActiveWeapon.Fire(l_ahead, p_power, Vector3.zero);
            Projectile l_projectile = GameManager.ProjectileContainer.GetComponentsInChildren<Projectile>().Last();
            Do("wait 0.034");
            return new[] { l_projectile.GetComponent<Rigidbody>().velocity.x, l_projectile.damageMultiplier };
        };

        Do("click inGameWeaponSlot3");
        Assert.False(WeaponManager.ActiveWeapon.IsAffectedByGravity());
        float[] l_weak = l_shot(0.1f), l_half = l_shot(0.5f), l_full = l_shot(1f), l_over = l_shot(1.5f);
        // Without gravity the speed is clamped below at half power and above at full: 0.1 matches
        // 0.5, 1.5 matches 1, and full is twice half; damage ranges 0.2 to 1.
        Assert.Equal(l_half[0], l_weak[0], 3);
        Assert.Equal(2f * l_half[0], l_full[0], 3);
        Assert.Equal(l_full[0], l_over[0], 3);
        Assert.Equal(new[] { 0.2f, 0.5f, 1f, 1f }, new[] { l_weak[1], l_half[1], l_full[1], l_over[1] });

        Do("click inGameWeaponSlot0");
        Assert.True(WeaponManager.ActiveWeapon.IsAffectedByGravity());
        // Under gravity there is no half-power floor: a 0.1 shot moves at a fifth of a 0.5 shot's
        // x speed.
        Assert.Equal(0.2f * l_shot(0.5f)[0], l_shot(0.1f)[0], 3);
    }

    [Fact]
    public void WeightedDropsFollowTheEnemysWeights()
    {
        Start(() => SaveMedals(900));
        NewGame("campSelectLakebottomButton", 1, 2);
        // Falls back to empty text if the resource is not a TextAsset; weights are set by
        // replacing zero weights in the rat XML.
        string l_xml = Resources.Load("Data/Enemies/RatEnemy") is TextAsset l_rat ? l_rat.text : "";
        l_xml = l_xml.Replace("<LB_WATER_SOAKER>0<", "<LB_WATER_SOAKER>75<").Replace("<MUD_CANNON>0<", "<MUD_CANNON>25<")
            .Replace("<CARROT_FARTZOOKA>0<", "<CARROT_FARTZOOKA>100<").Replace("<ARMAND>0<", "<ARMAND>20<")
            .Replace("<SLIMEY>0<", "<SLIMEY>80<").Replace("<SQUIRT>0<", "<SQUIRT>100<");
        WeightedEnemy l_enemy = new GameObject("weighted").AddComponent<WeightedEnemy>();
        l_enemy.data = new EnemyData(new TextAsset(l_xml));
        Assert.False(l_enemy.IsRandomAmmoDrop());

        // Seeding makes the 400 draws repeat each run.
        Random.InitState(3);
        List<Enums.Weapon> l_ammo = Enumerable.Range(0, 400).Select(i => WeaponManager.WeightedRandomUnlockedWeapon(l_enemy)).ToList();
        // Weights 75 and 25 expect about 300 and 100 of 400, within 40; the fartzooka never comes
        // up despite its weight.
        Assert.InRange(l_ammo.Count(w => w == Enums.Weapon.LB_WATER_SOAKER), 260, 340);
        Assert.InRange(l_ammo.Count(w => w == Enums.Weapon.MUD_CANNON), 60, 140);
        Assert.DoesNotContain(Enums.Weapon.CARROT_FARTZOOKA, l_ammo);

        List<Enums.Powerup> l_powerups = Enumerable.Range(0, 400).Select(i => WeaponManager.WeightedRandomPowerup(l_enemy)).ToList();
        // Weights 20 and 80 expect about 80 and 320 of 400; SQUIRT never comes up despite its
        // weight.
        Assert.InRange(l_powerups.Count(p => p == Enums.Powerup.ARMAND), 40, 120);
        Assert.InRange(l_powerups.Count(p => p == Enums.Powerup.SLIMEY), 280, 360);
        Assert.DoesNotContain(Enums.Powerup.SQUIRT, l_powerups);
    }

    [Fact]
    public void WaveRemoveAndReplaceIgnoreIndexesOutOfRange()
    {
        Wave l_wave = new Wave();
        l_wave.Add(Enums.Enemy.RAT, 4);
        l_wave.Add(Enums.Enemy.SPIDER, 2);
        l_wave.Add(Enums.Enemy.SHARK, 1);

        // Index 3 is past the end and -1 before the start, so these three calls leave rat 4,
        // spider 2, shark 1: 7 enemies.
        l_wave.Replace(3, Enums.Enemy.GNOME, 9);
        l_wave.Remove(3);
        l_wave.Remove(-1);
        Assert.Equal(7, l_wave.TotalNumberOfEnemies());

        // Gives rat 4, gnome 5, shark 1; removing index 0 moves gnome to the front, and removing
        // index 1 drops the shark, leaving 5.
        l_wave.Replace(1, Enums.Enemy.GNOME, 5);
        Assert.Equal(new KeyValuePair<Enums.Enemy, int>(Enums.Enemy.GNOME, 5), l_wave.enemiesToSpawn[1]);
        l_wave.Remove(0);
        Assert.Equal(Enums.Enemy.GNOME, l_wave.enemiesToSpawn[0].Key);
        l_wave.Remove(1);
        Assert.Single(l_wave.enemiesToSpawn);
        Assert.Equal(5, l_wave.TotalNumberOfEnemies());
    }

    [Fact]
    public void WindowStackShowsOverlaysClosesAndGoesBack()
    {
        Engine.Reset();
        // Panels start inactive so their activation by UIWindow can be checked.
        UIPanel[] l_panels = new[] { "menu", "loading", "game" }.Select(n =>
        {
            GameObject l_go = new GameObject(n);
            l_go.SetActive(false);
            return l_go.AddComponent<UIPanel>();
        }).ToArray();
        UIPanel l_menu = l_panels[0], l_loading = l_panels[1], l_game = l_panels[2];

        // NothingFading stays false until the half-second fade ends with alpha at 1.
        UIWindow.Show(l_menu);
        Assert.False(UIWindow.NothingFading);
        Do("wait 0.5");
        Assert.True(UIWindow.NothingFading);
        Assert.Equal(1f, l_menu.alpha);

        UIWindow.Show(l_loading);
        Do("wait 0.5");
        Assert.False(l_menu.gameObject.activeSelf);
        Assert.Same(l_loading, UIWindow.current);

        // An overlay leaves the loading panel active until it is closed.
        UIWindow.Overlay(l_game);
        Do("wait 0.5");
        Assert.True(l_loading.gameObject.activeSelf);
        UIWindow.Close(l_loading);
        Do("wait 0.5");
        Assert.False(l_loading.gameObject.activeSelf);
        Assert.Same(l_game, UIWindow.current);

        // The closed loading panel is skipped, so back returns to the menu and hides the game
        // panel.
        UIWindow.GoBack();
        Do("wait 0.5");
        Assert.Same(l_menu, UIWindow.current);
        Assert.True(l_menu.gameObject.activeSelf);
        Assert.False(l_game.gameObject.activeSelf);

        // A panel shown again leaves its older place in the stack.
        UIWindow.Show(l_game);
        // Showing menu again moves it to the top: game, menu; the first GoBack returns to game,
        // and the second finds nothing below and keeps game current.
        UIWindow.Show(l_menu);
        UIWindow.GoBack();
        UIWindow.GoBack();
        Assert.Same(l_game, UIWindow.current);

        // Without an argument Close closes the current panel; GoBack on the emptied stack changes
        // nothing.
        UIWindow.Close();
        Do("wait 0.5");
        Assert.Null(UIWindow.current);
        Assert.False(l_game.gameObject.activeSelf);
        UIWindow.GoBack();
        Assert.Null(UIWindow.current);
        // Add makes the panel current with no wait, and closing it empties current again.
        UIWindow.Add(l_menu);
        Assert.Same(l_menu, UIWindow.current);
        UIWindow.Close(l_menu);
        Assert.Null(UIWindow.current);
    }
}
