using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// Starts the game, keeps the skin and the defending camp, and runs the levels of each camp and
/// skin with their waves. Everything but StopAllCoroutines is used through the static members.
/// </summary>
public class LevelManager : MonoBehaviour
{
    private static LevelManager _instance;
    private static Enums.GameSkin _skin;

    #region Levels
    // Levels in play order, the index is GameManager.CurrentLevel.
    public List<Level> campLakebottomLevels;
    public List<Level> campSunnySmilesLevels;
    public List<Level> campLakebottomDotdLevels;
    public List<Level> campSunnySmilesDotdLevels;
    #endregion

    // Indexed by (int)Enums.Enemy; the enemy's Awake places and moves the copy.
    public GameObject[] enemyPrefabs;

    // The skin the weapons and textures were last made for.
    private Enums.GameSkin _madeForSkin;
    private float _levelStartTime;

    public static LevelManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(LevelManager)) as LevelManager;
                if (_instance == null)
                {
                    _instance = new GameObject().AddComponent<LevelManager>();
                    _instance.hideFlags = HideFlags.HideAndDontSave;
                }
            }

            return _instance;
        }
    }

    #region Skin and Camp
    public static event System.Action<Enums.GameSkin> OnChangeSkin;

    public static Enums.GameSkin Skin
    {
        get
        {
            return _skin;
        }
        set
        {
            if (_skin == value)
            {
                return;
            }
            _skin = value;
            if (OnChangeSkin != null)
            {
                OnChangeSkin(value);
            }
        }
    }

    public static Enums.Camp DefendingCamp { get; private set; }

    /// <summary>
    /// Rebuilds the weapons and reloads the textures when the skin changed since they were made.
    /// </summary>
    public static void CheckSkinChanged()
    {
        if (Instance._madeForSkin == Skin)
        {
            return;
        }
        Instance._madeForSkin = Skin;
        WeaponManager.UpdateWeaponWhenSwitchSide();
        SharedUIManager.UnloadAndReloadTextures();
    }
    #endregion

    #region Start Up
    private void Awake()
    {
        // Done before any Start, since WeaponManager.Start makes the weapons of this skin.
        GameManager.LoadGameSkin();
        _madeForSkin = Skin;
    }

    private void Start()
    {
        // Every Awake has run, so the loading screen and the main menu find their objects; the
        // medal count is the saved one before any camp is played (the coin store shows and saves it).
        GameManager.LoadCoin();
        LoadingScreenController.whatToLoad = GameManager.MainScreen;
        UIWindow.Show(GameManager.LoadingScreen);
    }
    #endregion

    #region Camp Select
    /// <summary>
    /// New Game on the main menu: no camp is chosen until one of the camp buttons is.
    /// </summary>
    public static void ChooseCamp()
    {
        DefendingCamp = Enums.Camp.COUNT;
    }

    public static void PlayAsCampLakebottom(bool p_newGame)
    {
        PlayAsCamp(Enums.Camp.LAKEBOTTOM, p_newGame);
    }

    public static void PlayAsCampSunnySmiles(bool p_newGame)
    {
        PlayAsCamp(Enums.Camp.SUNNY_SMILES, p_newGame);
    }

    private static void PlayAsCamp(Enums.Camp p_camp, bool p_newGame)
    {
        DefendingCamp = p_camp;
        // The weapons must be of this skin before they are reset or restored.
        CheckSkinChanged();
        GameManager.CampLakebottomLevelCount = Instance.Levels(Enums.Camp.LAKEBOTTOM).Count;
        GameManager.CampSunnySmilesLevelCount = Instance.Levels(Enums.Camp.SUNNY_SMILES).Count;

        GameManager.LoadGame();
        if (p_newGame)
        {
            // After LoadGame, so a level moved in from the old plain store is reset too. The new
            // enemy intros show again; ResetCurrentCamp saves it all.
            AirBlimpEnemy.NewGame();
            BansheeEnemy.NewGame();
            BossCrabEnemy.NewGame();
            BossSalEnemy.NewGame();
            ButtsAndBatEnemy.NewGame();
            FranzSquirtEnemy.NewGame();
            GitchyEnemy.NewGame();
            GnomeEnemy.NewGame();
            LaundryEnemy.NewGame();
            LizzieMcgeeEnemy.NewGame();
            MerButtEnemy.NewGame();
            OatmealMonsterEnemy.NewGame();
            RatEnemy.NewGame();
            SawyersMomEnemy.NewGame();
            SharkEnemy.NewGame();
            SpiderEnemy.NewGame();
            SugarSkullEnemy.NewGame();
            WereChickenEnemy.NewGame();
            GameManager.ResetCurrentCamp();
        }
        // Known before the level's store and loading screen, which show its day or night.
        GameManager.IsDayTime = CurrentLevelData.DuringTheDay;
        // The camp starts with its first weapon; the game screen switches back to the one held.
        WeaponManager.SwitchTo(p_camp == Enums.Camp.LAKEBOTTOM ? Enums.Weapon.MARSHMALLOW_SLINGSHOT : Enums.Weapon.GREEN_GOO_SLINGSHOT);

        LoadingScreenController.whatToLoad = GameManager.StoreScreen;
        UIWindow.Show(GameManager.LoadingScreen);
    }
    #endregion

    #region Levels and Waves
    private List<Level> Levels(Enums.Camp p_camp)
    {
        if (Skin == Enums.GameSkin.Default)
        {
            return p_camp == Enums.Camp.LAKEBOTTOM ? campLakebottomLevels : campSunnySmilesLevels;
        }
        return p_camp == Enums.Camp.LAKEBOTTOM ? campLakebottomDotdLevels : campSunnySmilesDotdLevels;
    }

    private static LevelData CurrentLevelData
    {
        get
        {
            return Instance.Levels(DefendingCamp)[GameManager.CurrentLevel].Data;
        }
    }

    /// <summary>
    /// The store's Done: readies the level, rid of what an earlier one left, then spawns its first
    /// wave once the loading screen has closed.
    /// </summary>
    public static void StartLevel()
    {
        GameManager.ClearContainers();
        GameManager.RaiseFlag();
        WeaponManager.SetupPartner();
        GameManager.CurrentWave = 0;
        Instance.StartCoroutine(Instance.WaitForLoadingThenSpawn());
    }

    private IEnumerator WaitForLoadingThenSpawn()
    {
        while (GameManager.IsScreenActive(GameManager.LoadingScreen))
        {
            yield return null;
        }
        GameManager.GameStarted = true;
        _levelStartTime = Time.time;
        StartCoroutine(SpawnWave(CurrentLevelData.Waves[0]));
    }

    /// <summary>
    /// Starts the next wave, or returns false when the level has none left.
    /// </summary>
    public static bool NextWave()
    {
        List<Wave> l_waves = CurrentLevelData.Waves;
        if (GameManager.CurrentWave + 1 >= l_waves.Count)
        {
            return false;
        }
        GameManager.CurrentWave++;
        Instance.StartCoroutine(Instance.SpawnWave(l_waves[GameManager.CurrentWave]));
        return true;
    }

    private IEnumerator SpawnWave(Wave p_wave)
    {
        GameManager.RemainingWaveEnemies = p_wave.TotalNumberOfEnemies();
        yield return new WaitForSeconds(p_wave.spawnTime);

        bool l_first = true;
        foreach (KeyValuePair<Enums.Enemy, int> l_spawn in p_wave.enemiesToSpawn)
        {
            for (int i = 0; i < l_spawn.Value; i++)
            {
                if (!l_first)
                {
                    yield return new WaitForSeconds(Random.Range(p_wave.minTimeBetweenEnemies, p_wave.maxTimeBetweenEnemies));
                }
                l_first = false;
                Instantiate(enemyPrefabs[(int)l_spawn.Key]);
            }
        }
    }

    public static void NextLevel()
    {
        GameManager.CurrentLevel++;
        // Past the last level the camp is reset and no level follows.
        if (GameManager.CurrentLevel < Instance.Levels(DefendingCamp).Count)
        {
            GameManager.IsDayTime = CurrentLevelData.DuringTheDay;
        }
    }

    /// <summary>
    /// The level stays the current one, and StartLevel begins it again from its first wave.
    /// </summary>
    public static void RestartLevel()
    {
    }

    public static void TrackGameOver()
    {
        long l_time = (long)((Time.time - Instance._levelStartTime) * 1000f);
        GoogleAnalytics.TrackTiming(GoogleAnalytics.kTimeSpend, l_time, Skin + "_" + DefendingCamp, "Level " + GameManager.CurrentLevel);
    }
    #endregion
}
