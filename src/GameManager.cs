/*
 * Holds scene references and cross-level state for the game: UI panels, spawn bounds,
 * spawned-object containers, per-camp player, flag and camp objects, medal balances and save data.
 * Callers reach everything through static members that resolve the lazily found Instance, and most
 * per-camp getters index their arrays with the integer value of LevelManager.DefendingCamp. Flag
 * health is one static value. Damage, powerups and level end move it, and each change also tweens
 * the flag anchor. A zero health starts the failure sequence, and a finished wave list starts the
 * completion sequence. Both are coroutines run on the instance, and each ends by showing the
 * level-over window. Medal counts are kept separately per game skin and are persisted through
 * ZPlayerPrefs, with a one-time migration from plain PlayerPrefs keys.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Enums;

// Game Manager is set up slightly differently than what normally is used for a singleton.
// It will find an instance in the scene, then fall back to a 'hidden connector' instance.
public class GameManager : MonoBehaviour 
{
	// Manages references and assets that live across all levels.

	#region Variables
	private static GameManager _instance;

	#region UI Panels
	// UI Panels
	public UIPanel gamePanel;
	public UIPanel helpPanel;
	public UIPanel levelOverPanel;
	public UIPanel loadingPanel;
	public UIPanel mainPanel;
	public UIPanel newEnemyScreen;
	public UIPanel pausePanel;
	public UIPanel storePanel;
	public UIPanel coinStorePanel;
	#endregion

	#region Enemy Spawning
	// Enemy Spawning
	public Transform enemySpawnStartTop;		// Top of the screen bounds
	public Transform enemySpawnAirStart;		// Where the air spawns
	public Transform enemySpawnLandStart;		// Where the land spawns
	public Transform enemySpawnWaterStart;		// Where the water spawns
	public Transform enemySpawnStartBottom;		// Bottom of the screen bounds
	/// <summary>
	/// Count of live enemies per lane, five lanes per band. These are static, so they are shared by
	/// every instance and outlive level changes; each successful SpawnY read adds one and must be
	/// matched by one RemoveFromLane call with the same y.
	/// </summary>
	private static int[] EnemyWaterSpawnLanes = new int[5];
	private static int[] EnemyLandSpawnLanes = new int[5];
	private static int[] EnemyAirSpawnLanes = new int[5];
	#endregion

	#region Other Objects & Transforms
	// Other Objects & Transforms
	public GameObject crosshair;						// The in game crosshair
	public bool showEnemyHealth;						// Should we show the health of enemies?
	public Transform gameUIContainer;
	public Transform enemyContainer;					// Containers for spawned game objects.
	public Transform projectileContainer;
	public Transform pickupsContainer;
	#endregion

	#region Weapons Store
	// Weapon Store UI Objects
	public GameObject storeWeaponsGrid;
	public UIGrid storeWeaponsGridGrid;
	public UIScrollView storeWeaponsPanel;
	public UIPanel storeWeaponsPanelPanel;
	#endregion

	#region Menu Store Pages Ref
	public GameObject storePageDotsContainer;
	// Place holders that represents the store manu dot pages
	public GameObject storePageDotsGrid;
	public UIGrid storePageDotsGridGrid;
	#endregion

	#region Help Panel Ref
	// Help panel
	public UIScrollView helpDraggablePanel;
	public UIPanel helpDraggablePanelPanel;
	public UIGrid helpPagesGridGrid;

	public GameObject helpPageDotsGrid;
	public UIGrid helpPageDotsGridGrid;
	#endregion

	#region Level and Wave Count
	// Level and Wave Count
	private int _currentLevel;
	private int _currentWave;
	#endregion

	#region Level Over Screens Ref
	// Level Over Screens
	public GameObject lakebottomLevelCompletePrefab;
	public GameObject sunnySmilesLevelCompletePrefab;
	public GameObject levelFailedPrefab;
	#endregion

	#region Player
	// "Trigger" Animation Indexed
	public GameObject[] chargebarContainers;

	// Players
	public TestPlayer[] players;
	public UISprite[] playerSprites;
	public UISpriteAnimation[] playerSpriteAnimations;
	public UISprite[] partnerSprites;
	public UISpriteAnimation[] partnerSpriteAnimations;
	public Transform[] playerWeaponTransforms;
	public Transform[] playerSpriteAnchors;

	// Camps
	public UISprite[] campDoorSprites;
	public UISprite[] campCabinSprites;
	public UITexture[] CampFlagPoleSprites;
	public Transform[] campDoors;

	// Partners
	public Collider partnerCollider;
	public Transform[] partnerTransforms;

	public Transform[] playerShotStartings;
	public Transform[] partnerShotStartings; 

	// In Game Flag
	public Transform[] flagAnchors;						// The anchor where the flag is placed and positioned.
	public UISpriteAnimation[] flagAnimation;
	public float flagStartingHealth = 100f;
	/// <summary>
	/// Static flag health. -1 means no flag has been raised yet; WaveComplete ignores the call
	/// until RaiseFlag sets it to flagStartingHealth.
	/// </summary>
	private static float _flagHealth = -1;
	/// <summary>
	/// One value per camp, in the order of the Camp enum values, because FlagTop and FlagBottom
	/// index these arrays by (int)LevelManager.DefendingCamp.
	/// </summary>
	public float[] flagTops = new float[2]{ 0.4f, 0.35f };
	public float[] flagBottoms = new float[2]{ -0.26f, -0.29f };
	#endregion

	// Cheat Code Variables
	private bool _godmode;
	/// <summary>
	/// Medal balances, one per skin; the MedalCount property picks between them from
	/// LevelManager.Skin.
	/// </summary>
	private int _medalDefault;
	private int _medalDotd;

	// Claim Medal Button
	public GameObject medalPrefab;
	// Claim Ammo Button
	public GameObject ammoPrefab;


	#region Powerups
	/// <summary>
	/// The three powerup slots for one camp. Freezing, flag raising and kill all match GetPowerUps
	/// types 0, 1 and 2.
	/// </summary>
	[System.Serializable]
	public struct PowerupStruct {
		public GameObject raisingFlag;
		public GameObject freezing;
		public GameObject killAll;
	}
	/// <summary>
	/// One PowerupStruct per camp. The fields below use it three times: skin-specific prefab sets
	/// and the scene parents the powerups are played under.
	/// </summary>
	[System.Serializable]
	public struct PowerupsGroup {
		public PowerupStruct lakeBottom;
		public PowerupStruct sunnySmiles;
	}
	
	public PowerupsGroup dayOfTheDreadPowerups;
	public PowerupsGroup defaultPowerups;
	/// <summary>
	/// Holds the scene objects that UsePowerup activates and parents spawned powerups under, unlike
	/// the two prefab groups above, which GetData chooses between by skin.
	/// </summary>
	public PowerupsGroup powerupsParent;


	// UI Powerup Stuff

	public GameObject powerupPrefab;
	#endregion

	#endregion

	#region Screen State
	public static GameManager Instance {
		get {
			// The lookup runs only while the cached reference is null. A destroyed instance
			// compares equal to null under Unity's overloaded operator, so it is searched for
			// again.
			if (_instance == null) {
				_instance = (GameManager)FindObjectOfType(typeof(GameManager));
				
				if (_instance == null) {
					// Create the object to ensure data persistence
					_instance = new GameObject().AddComponent<GameManager>();
					// The fallback object has no inspector wiring, so its public references are
					// null and only field initializers such as flagTops have values; getters that
					// read panels or transforms fail against it.
					_instance.hideFlags = HideFlags.HideAndDontSave;
				}
			}
			
			return _instance;
		}
	}

	#region UI Panel References
	public static UIPanel GameScreen {
		get {
			return Instance.gamePanel;
		}
	}

	public static UIPanel HelpScreen {
		get {
			return Instance.helpPanel;
		}
	}


	public static UIPanel LevelOverScreen {
		get {
			return Instance.levelOverPanel;
		}
	}


	public static UIPanel LoadingScreen {
		get {
			return Instance.loadingPanel;
		}
	}


	public static UIPanel MainScreen {
		get {
			return Instance.mainPanel;
		}
	}

	public static UIPanel NewEnemyScreen {
		get {
			return Instance.newEnemyScreen;
		}
	}


	public static UIPanel PauseScreen {
		get {
			return Instance.pausePanel;
		}
	}


	public static UIPanel StoreScreen {
		get {
			return Instance.storePanel;
		}
	}


	public static UIPanel CoinStoreScreen {
		get {
			return Instance.coinStorePanel;
		}
	}
	#endregion

	#region UI Panel Helpers
	public static bool IsScreenVisible (UIPanel p_panel) {
		// Visibility is judged by alpha alone, so a fully transparent panel counts as hidden even
		// while its GameObject is active.
		return p_panel.alpha > 0;
	}
	
	public static bool IsScreenActive (UIPanel p_panel) {
		return (NGUITools.GetActive(p_panel.gameObject));
	}
	#endregion

	#region Enemy Spawing
	public static float EnemySpawnStartX {
		get {
			return Instance.enemySpawnStartTop.localPosition.x;
		}
	}
	
	
	public static float EnemySpawnStartTopY {
		get {
			return Instance.enemySpawnStartTop.localPosition.y;
		}
	}

	public static float EnemySpawnAirStartY {
		get {
			return Instance.enemySpawnAirStart.localPosition.y;
		}
	}
	
	public static float EnemySpawnLandStartY {
		get {
			return Instance.enemySpawnLandStart.localPosition.y;
		}
	}

	public static float EnemySpawnWaterStartY {
		get {
			return Instance.enemySpawnWaterStart.localPosition.y;
		}
	}

	public static float EnemySpawnStartBottomY {
		get {
			return Instance.enemySpawnStartBottom.localPosition.y;
		}
	}

	private static float EnemyWaterSpawnLaneHeight {
		get {
			// Spawn bounds are local y values. If the bottom lies below the water start, both the
			// height and the offsets below are negative, and their quotient is a lane index
			// counted up from the bottom. Example: bottom -300, water start -100 gives a height of
			// -40.
			return (EnemySpawnStartBottomY - EnemySpawnWaterStartY) / EnemyWaterSpawnLanes.Length;
		}
	}

	public static void EnemyWaterRemoveFromLane (float p_y) {
		// Uses the same lane formula as EnemyWaterSpawnY. The clamp sends a y outside the band to
		// the nearest end lane, so it is never out of range. Example: bottom -300, height -40, y
		// -220 gives (-80)/(-40) = lane 2.
		int l_lane = (int)((EnemySpawnStartBottomY - p_y) / EnemyWaterSpawnLaneHeight);
		EnemyWaterSpawnLanes[Mathf.Clamp(l_lane, 0, EnemyWaterSpawnLanes.Length - 1)]--;
	}
	
	public static float EnemyWaterSpawnY {
		get {
			float l_y = 0;
			int l_lane = 0;
			bool l_doRandomize = true;
			// Keeps drawing a random y until its lane is acceptable. A lane is rejected when no
			// other lane holds more enemies than it, unless every lane holds the same count.
			// Example: counts [2,0,0,0,0] reject lane 0 and accept any other lane.
			while(l_doRandomize)
			{
				l_y = Random.Range(EnemySpawnStartBottomY, EnemySpawnWaterStartY);
				l_lane = (int)((EnemySpawnStartBottomY - l_y) / EnemyWaterSpawnLaneHeight);
				
				// Find the lane with the least amount of currently active enemies flyingthrough it.
				
				int l_lowestLaneValue = EnemyWaterSpawnLanes[l_lane];
				int l_sameCount = 0;
				for (int i = 0; i < EnemyWaterSpawnLanes.Length; i++) {
					// A busier lane makes this value differ from the chosen lane's count, which
					// lets the test below accept the draw. Equal lanes are only counted, to detect
					// the all-equal case.
					if (EnemyWaterSpawnLanes[i] > EnemyWaterSpawnLanes[l_lane]) {
						l_lowestLaneValue = EnemyWaterSpawnLanes[i];
					}
					else if (EnemyWaterSpawnLanes[i] == EnemyWaterSpawnLanes[l_lane]) {
						l_sameCount++;
					}
				}
				if ((l_lowestLaneValue != EnemyWaterSpawnLanes[l_lane]) || l_sameCount == EnemyWaterSpawnLanes.Length) {
					l_doRandomize = false;
				}
			}
			// The chosen lane is counted only after a draw is accepted, so each read of this
			// property reserves one lane slot.
			EnemyWaterSpawnLanes[l_lane]++;
			return l_y;
		}
	}

	private static float EnemyLandSpawnLaneHeight {
		get {
			return (EnemySpawnStartBottomY - EnemySpawnLandStartY) / EnemyLandSpawnLanes.Length;
		}
	}
	
	public static void EnemyLandRemoveFromLane (float p_y) {
		int l_lane = (int)((EnemySpawnStartBottomY - p_y) / EnemyLandSpawnLaneHeight);
		EnemyLandSpawnLanes[Mathf.Clamp(l_lane, 0, EnemyLandSpawnLanes.Length - 1)]--;
	}
	
	public static float EnemyLandSpawnY {
		get {
			float l_y = 0;
			int l_lane = 0;
			bool l_doRandomize = true;
			while(l_doRandomize)
			{
				l_y = Random.Range(EnemySpawnStartBottomY, EnemySpawnLandStartY);
				// Same lane formula as the water band, measured from the bottom bound up to the
				// land start.
				l_lane = (int)((EnemySpawnStartBottomY - l_y) / EnemyLandSpawnLaneHeight);
				
				// Find the lane with the least amount of currently active enemies flyingthrough it.
				
				int l_lowestLaneValue = EnemyLandSpawnLanes[l_lane];
				int l_sameCount = 0;
				for (int i = 0; i < EnemyLandSpawnLanes.Length; i++) {
					if (EnemyLandSpawnLanes[i] > EnemyLandSpawnLanes[l_lane]) {
						l_lowestLaneValue = EnemyLandSpawnLanes[i];
					}
					else if (EnemyLandSpawnLanes[i] == EnemyLandSpawnLanes[l_lane]) {
						l_sameCount++;
					}
				}
				// Same acceptance rule as the water band: accept when some lane is busier, or when
				// all five are equal.
				if ((l_lowestLaneValue != EnemyLandSpawnLanes[l_lane]) || l_sameCount == EnemyLandSpawnLanes.Length) {
					l_doRandomize = false;
				}
			}
			EnemyLandSpawnLanes[l_lane]++;
			return l_y;
		}
	}

	private static float EnemyAirSpawnLaneHeight {
		get {
			// The air band is measured from the air start toward the top bound. Example: air start
			// 100, top 300 gives a height of -40, so y 180 gives (100-180)/(-40) = lane 2.
			return (EnemySpawnAirStartY - EnemySpawnStartTopY) / EnemyAirSpawnLanes.Length;
		}
	}

	public static void EnemyAirRemoveFromLane (float p_y) {
		int l_lane = (int)((EnemySpawnAirStartY - p_y) / EnemyAirSpawnLaneHeight);
		EnemyAirSpawnLanes[Mathf.Clamp(l_lane, 0, EnemyAirSpawnLanes.Length - 1)]--;
	}
	
	public static float EnemyAirSpawnY {
		get {
			float l_y = 0;
			int l_lane = 0;
			bool l_doRandomize = true;
			while(l_doRandomize)
			{
				// Range runs from the air start to the top bound. The lane index is measured from
				// the air start, matching EnemyAirRemoveFromLane.
				l_y = Random.Range(EnemySpawnAirStartY, EnemySpawnStartTopY);
				l_lane = (int)((EnemySpawnAirStartY - l_y) / EnemyAirSpawnLaneHeight);
				
				// Find the lane with the least amount of currently active enemies flyingthrough it.

				int l_lowestLaneValue = EnemyAirSpawnLanes[l_lane];
				int l_sameCount = 0;
				for (int i = 0; i < EnemyAirSpawnLanes.Length; i++) {
					if (EnemyAirSpawnLanes[i] > EnemyAirSpawnLanes[l_lane]) {
						l_lowestLaneValue = EnemyAirSpawnLanes[i];
					}
					else if (EnemyAirSpawnLanes[i] == EnemyAirSpawnLanes[l_lane]) {
						l_sameCount++;
					}
				}
				// Same acceptance rule as the other bands. The increment after the loop reserves
				// the lane until EnemyAirRemoveFromLane releases it.
				if ((l_lowestLaneValue != EnemyAirSpawnLanes[l_lane]) || l_sameCount == EnemyAirSpawnLanes.Length) {
					l_doRandomize = false;
				}
			}
			EnemyAirSpawnLanes[l_lane]++;
			return l_y;
		}
	}
	#endregion

	public static bool ShowGameSavedNotification {
		get;
		set;
	}

	public static bool GameStarted {
		get;
		set;
	}

	public static GameObject Crosshair {
		get {
			return Instance.crosshair;
		}
	}
	
	public static bool ShowEnemyHealth {
		get {
			return Instance.showEnemyHealth;
		}
	}

	public static int CampLakebottomLevelCount {
		get;
		set;
	}
	
	public static int CampSunnySmilesLevelCount {
		get;
		set;
	}

	public static bool IsDayTime {
		get;
		set;
	}

	public static Transform GameUIContainer {
		get {
			return Instance.gameUIContainer;
		}
	}

	public static Transform EnemyContainer {
		get {
			return Instance.enemyContainer;
		}
	}

	public static Transform ProjectileContainer {
		get {
			return Instance.projectileContainer;
		}
	}

	public static Transform PickupsContainer {
		get {
			return Instance.pickupsContainer;
		}
	}

	public static GameObject StoreWeaponsGrid {
		get {
			return Instance.storeWeaponsGrid;
		}
	}

	public static UIGrid StoreWeaponsGridGrid {
		get {
			return Instance.storeWeaponsGridGrid;
		}
	}

	public static UIScrollView StoreWeaponsPanel {
		get {
			return Instance.storeWeaponsPanel;
		}
	}

	public static UIPanel StoreWeaponsPanelPanel {
		get {
			return Instance.storeWeaponsPanelPanel;
		}
	}

	#region Store Menu
	public static GameObject StorePageDotsContainer {
		get {
			return Instance.storePageDotsContainer;
		}
	}

	public static GameObject StorePageDotsGrid {
		get {
			return Instance.storePageDotsGrid;
		}
	}
	
	public static UIGrid StorePageDotsGridGrid {
		get {
			return Instance.storePageDotsGridGrid;
		}
	}
	#endregion

	public static UIScrollView HelpDraggablePanel {
		get {
			return Instance.helpDraggablePanel;
		}
	}
	public static UIPanel HelpDraggablePanelPanel {
		get {
			return Instance.helpDraggablePanelPanel;
		}
	}
	public static UIGrid HelpPagesGridGrid {
		get {
			return Instance.helpPagesGridGrid;
		}
	}
	
	public static GameObject HelpPageDotsGrid {
		get {
			return Instance.helpPageDotsGrid;
		}
	}
	
	public static UIGrid HelpPageDotsGridGrid {
		get {
			return Instance.helpPageDotsGridGrid;
		}
	}
	#endregion

	#region Variables
	public static void ClearContainers () {
		// Destroy takes effect at the end of the frame, so each container's childCount stays
		// unchanged until then and removing children during this loop does not disturb the
		// iteration.
		foreach (Transform l_enemy in EnemyContainer) {
			Destroy(l_enemy.gameObject);
		}
		
		foreach (Transform l_projectile in ProjectileContainer) {
			Destroy(l_projectile.gameObject);
		}
		
		foreach (Transform l_pickup in PickupsContainer) {
			Destroy(l_pickup.gameObject);
		}
	}

	#region Level and Wave Count
	public static int CurrentLevel {
		get {
			return Instance._currentLevel;
		}
		set {
			Instance._currentLevel = value;
		}
	}

	public static int CurrentLevel1 {
		get {
			// One-based form of the zero-based level index for display, e.g. index 0 reads as 1.
			return Instance._currentLevel + 1;
		}
	}

	public static int CurrentWave {
		get {
			return Instance._currentWave;
		}
		set {
			Instance._currentWave = value;
		}
	}
	
	public static int CurrentWave1 {
		get {
			return Instance._currentWave + 1;
		}
	}
	#endregion

	#region Level Over Screens
	public static int RemainingWaveEnemies {
		get;
		set;
	}

	public static bool CurrentWaveInProgress {
		get {
			// Any non-zero count, negative included, counts as a wave still in progress.
			return (RemainingWaveEnemies != 0);
		}
	}
	
	public static GameObject ChargeBarContainer {
		get {
			// Indexed by the defending camp, like the other per-camp getters; the array must
			// follow the Camp enum order.
			return Instance.chargebarContainers[(int)LevelManager.DefendingCamp];
		}
	}

	public static void WaitForDropsThenGoToLevelOver () {
		Instance.StartCoroutine(GameManager.WaitForDrops());
	}

	private static IEnumerator WaitForDrops () {
		// Stopping LevelManager's coroutines first keeps further waves from spawning while this
		// sequence waits for the screen to empty.
		LevelManager.Instance.StopAllCoroutines();
		GameManager.GameStarted = false;

		// Wait until all enemies and medals are gone before showing next panel.

		while (GameManager.EnemyContainer.childCount > 0) {
			yield return null;
		}
		while (GameManager.PickupsContainer.childCount > 0) {
			yield return null;
		}
		// StartCoroutine runs LowerFlag up to its first yield at once. When the flag is worth at
		// least one medal, the first medal is already in the pickups container when the loop below
		// checks it.
		TallyFlag();						// Turns on all medals and spins collect all medals thus waits until flag finished
		while (GameManager.PickupsContainer.childCount > 0) {
			yield return null;
		}

		// Unload game atlases as needed.
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.SUNNY_SMILES_ENEMIES);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.LAKEBOTTOM_ENEMIES);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.ARMAND_POWERUP);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.HYPNO_TEDDY_POWERUP);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.GRETCHEN_POWERUP);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.IRONBUTT_POWERUP);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.SLIMEY_POWERUP);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.SQUIRT_POWERUP);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.OL_TOOTHY);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.SUNNY_BOSS);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.WEAPON_MISC);

		// Turn of flag animation
		NGUITools.SetActive(GameManager.ChargeBarContainer, false);
		GameManager.FlagAnimation.enabled = false;

		// Play level complete sting.
		AudioManager.StopAllAndPlay(Constants.Audio.Music.LEVEL_UP_STING, false, 1f, 1f);

		// Instantiate level complete animation and wait for it to play before moving on.
		GameObject levelComplete = null;
		// Only the two camps are handled, so the completion prefab is chosen from the defending
		// camp.
		if (LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM) {
			levelComplete = Instantiate(Instance.lakebottomLevelCompletePrefab);
		}
		else if (LevelManager.DefendingCamp == Enums.Camp.SUNNY_SMILES) {
			levelComplete = Instantiate(Instance.sunnySmilesLevelCompletePrefab);
		}
		levelComplete.transform.SetParentAndReset(GameManager.GameScreen.transform);
		levelComplete.transform.localPosition = Vector3.zero;
		levelComplete.name = "LevelCompleteAnimation";
		// Fixed delays here and below pace the animation, refresh, asset unload and notification
		// hide. WaitForSeconds uses scaled time, so these waits stall while Time.timeScale is 0.
		yield return new WaitForSeconds(0.55f);

		// Refresh UI and start unloading unused assets
		UIRoot.Broadcast("Refresh");
		yield return Resources.UnloadUnusedAssets();

		// Load level over related atlases
		if (CurrentLevel != ((LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM) ? GameManager.CampLakebottomLevelCount : GameManager.CampSunnySmilesLevelCount) - 1) {
			if (LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM) {
				AtlasManager.LoadAtlas(Enums.AtlasOrder.LAKEBOTTOM_SHOP);
			}
			else if (LevelManager.DefendingCamp == Enums.Camp.SUNNY_SMILES) {
				AtlasManager.LoadAtlas(Enums.AtlasOrder.SUNNY_SMILES_SHOP);
			}
		}
		else {
			if (LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM) {
				SharedUIManager.PreLoadBackground(Constants.Sprites.Game.LAKEBOTTOM_GAME_WIN_BACKGROUND);
			}
			else if (LevelManager.DefendingCamp == Enums.Camp.SUNNY_SMILES) {
				SharedUIManager.PreLoadBackground(Constants.Sprites.Game.SUNNY_SMILES_GAME_WIN_BACKGROUND);
			}
		}
		AtlasManager.LoadAtlas(Enums.AtlasOrder.SCREEN_CHARACTER);
		SharedUIManager.PreLoadBackground(Constants.Sprites.Game.LOADING_BACKGROUND);
		yield return new WaitForSeconds(0.25f);

		// Hide level complete notification
		LevelCompleteNotification.Hide();
		yield return new WaitForSeconds(0.35f);

		// Go to level complete screen.
		UIWindow.Show(LevelOverScreen);
	}

	public void ReceivedMemoryWarning () {
		// Starts the unload without waiting for it, unlike the coroutines, which yield on the same
		// call.
		Resources.UnloadUnusedAssets();
	}
	#endregion

	#region Level Fail
	public static void WaitForFailedThenGoToLevelOver () {
		Instance.StartCoroutine(GameManager.WaitForFailed());
	}
	
	private static IEnumerator WaitForFailed () {
		// Unlike the completion path, the containers are cleared at once rather than waiting for
		// drops to be collected, and no flag tally is run.
		LevelManager.Instance.StopAllCoroutines();
		GameManager.GameStarted = false;
		GameManager.ClearContainers();

		// Unload game atlases as needed.
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.SUNNY_SMILES_ENEMIES);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.LAKEBOTTOM_ENEMIES);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.ARMAND_POWERUP);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.HYPNO_TEDDY_POWERUP);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.GRETCHEN_POWERUP);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.IRONBUTT_POWERUP);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.SLIMEY_POWERUP);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.SQUIRT_POWERUP);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.OL_TOOTHY);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.SUNNY_BOSS);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.WEAPON_MISC);

		// Turn of flag animation
		NGUITools.SetActive(GameManager.ChargeBarContainer, false);
		GameManager.FlagAnimation.enabled = false;
		// The failure path also hides the flag sprite itself; RaiseFlag turns both the animation
		// and the sprite back on.
		GameManager.FlagAnimation.GetComponent<UISprite>().enabled = false;
		
		// Play level failed sting.
		AudioManager.StopAllAndPlay(Constants.Audio.Music.LEVEL_FAIL_STING, false, 1f, 1f);
		
		// Instantiate level failed animation and wait for it to play before moving on.
		GameObject levelFailed = Instantiate(Instance.levelFailedPrefab);
		levelFailed.transform.SetParentAndReset(GameManager.GameScreen.transform);
		levelFailed.transform.localPosition = Vector3.zero;
		levelFailed.name = "LevelCompleteAnimation";
		yield return new WaitForSeconds(0.55f);

		// Refresh UI and start unloading unused assets
		UIRoot.Broadcast("Refresh");
		yield return Resources.UnloadUnusedAssets();

		// Load level over related atlases
		if (LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM) {
			AtlasManager.LoadAtlas(Enums.AtlasOrder.LAKEBOTTOM_SHOP);
		}
		else if (LevelManager.DefendingCamp == Enums.Camp.SUNNY_SMILES) {
			AtlasManager.LoadAtlas(Enums.AtlasOrder.SUNNY_SMILES_SHOP);
		}
		AtlasManager.LoadAtlas(Enums.AtlasOrder.SCREEN_CHARACTER);
		SharedUIManager.PreLoadBackground(Constants.Sprites.Game.LOADING_BACKGROUND);
		// Day backgrounds are preloaded only for the default skin in daytime; every other case
		// preloads the night set.
		if (LevelManager.Skin == GameSkin.Default && GameManager.IsDayTime) {
			SharedUIManager.PreLoadBackground(Constants.Sprites.Game.SUNNY_SMILES_GAME_DAY_BACKGROUND);
			SharedUIManager.PreLoadBackground(Constants.Sprites.Game.SUNNY_SMILES_GAME_DAY_SKY);
		}
		else {
			SharedUIManager.PreLoadBackground(Constants.Sprites.Game.SUNNY_SMILES_GAME_NIGHT_BACKGROUND);
			SharedUIManager.PreLoadBackground(Constants.Sprites.Game.SUNNY_SMILES_GAME_NIGHT_SKY);
		}
		SharedUIManager.PreLoadBackground(Constants.Sprites.Game.LAKEBOTTOM_GAME_BACKGROUND);
		yield return new WaitForSeconds(0.25f);

		// Hide level complete notification
		LevelCompleteNotification.Hide();
		yield return new WaitForSeconds(0.35f);

		// Go to level complete screen.
		UIWindow.Show(LevelOverScreen);
	}
	#endregion

	#region Game Pause
	// Pauses The Game
	public static bool IsPaused {
		get {
			// Paused means exactly zero time scale; PauseGame and UnPauseGame only switch between
			// 0 and 1.
			return (Time.timeScale == 0);
		}
	}
	
	public static void PauseGame () {
		Time.timeScale = 0;
	}
	
	// Unpauses The Game
	public static void UnPauseGame () {
		Time.timeScale = 1;
	}
	#endregion
	#endregion

	#region Level Complete Logic
	// Level Status
	public static LevelStatus LevelStatus {
		get;
		set;
	}

	// Call this when wave is complete
	public static void WaveComplete () {
		// The check also covers the initial -1, so a wave cannot complete before RaiseFlag has run
		// or after the flag has fallen.
		if (_flagHealth <= 0) {			// Do not continue if the flag is down.
			return;
		}

		
		// NextWave advances the wave, and a false result ends the level. The completion sequence
		// then takes over, and this method starts nothing for the next wave.
		if (!LevelManager.NextWave()) {		// Increment wave
			LevelStatus = LevelStatus.COMPLETE;
			WaitForDropsThenGoToLevelOver();
		}
	}
	#endregion

	#region Game Play Pause
	public void OnApplicationPause (bool p_pause) {
		// Only going into the background pauses. Resuming does nothing here, so the game stays
		// paused behind the pause screen until UnPauseGame runs. Pausing is skipped while the help
		// or new-enemy screen is visible or before the game has started.
		if (p_pause) {
			if (!IsScreenVisible(HelpScreen) && !IsScreenVisible(NewEnemyScreen) && GameStarted) {
				PauseGame();
				UIWindow.Overlay(PauseScreen);
			}
		}
	}
	#endregion
	
	#region Player Ready, Flag Ready, and Flag Health Code
	public static TestPlayer Player {
		get {
			// Each per-camp getter in this region indexes an inspector array by the defending
			// camp, so every array needs one entry per camp in enum order.
			return Instance.players[(int)LevelManager.DefendingCamp];
		}
	}
	public static UISprite PlayerSprite {
		get {
			return Instance.playerSprites[(int)LevelManager.DefendingCamp];
		}
	}
	public static UISpriteAnimation PlayerSpriteAnimation {
		get {
			return Instance.playerSpriteAnimations[(int)LevelManager.DefendingCamp];
		}
	}
	public static UISprite PartnerSprite {
		get {
			return Instance.partnerSprites[(int)LevelManager.DefendingCamp];
		}
	}
	
	public static UISpriteAnimation PartnerSpriteAnimation {
		get {
			return Instance.partnerSpriteAnimations[(int)LevelManager.DefendingCamp];
		}
	}
	public static Transform PlayerWeaponTransform {
		get {
			return Instance.playerWeaponTransforms[(int)LevelManager.DefendingCamp];
		}
	}
	public static Transform PlayerSpriteAnchor {
		get {
			return Instance.playerSpriteAnchors[(int)LevelManager.DefendingCamp];
		}
	}
	
	public static UISprite CampDoorSprite {
		get {
			return Instance.campDoorSprites[(int)LevelManager.DefendingCamp];
		}
	}
	public static UISprite CampCabinSprite {
		get {
			return Instance.campCabinSprites[(int)LevelManager.DefendingCamp];
		}
	}
	public static UITexture CampFlagPoleSprite {
		get {
			return Instance.CampFlagPoleSprites[(int)LevelManager.DefendingCamp];
		}
	}

	public static Transform[] CampDoors {
		get {
			return Instance.campDoors;
		}
	}
	
	
	public static Transform CampDoor {
		get {
			return Instance.campDoors[(int)LevelManager.DefendingCamp];
		}
	}
	
	
	public static Collider PartnerCollider {
		get {
			return Instance.partnerCollider;
		}
	}
	
	public static Transform[] PartnerTransforms {
		get {
			return Instance.partnerTransforms;
		}
	}
	
	
	public static Transform PartnerTransform {
		get {
			return Instance.partnerTransforms[(int)LevelManager.DefendingCamp];
		}
	}
	
	public static Transform PlayerShotStarting {
		get {
			return Instance.playerShotStartings[(int)LevelManager.DefendingCamp];
		}
	}
	
	public static Transform PartnerShotStarting {
		get {
			return Instance.partnerShotStartings[(int)LevelManager.DefendingCamp];
		}
	}

	public static float Health {
		get {
			return _flagHealth;
		}
	}
	
	public static Transform FlagAnchor {
		get {
			return Instance.flagAnchors[(int)LevelManager.DefendingCamp];
		}
	}
	
	public static UISpriteAnimation FlagAnimation {
		get {
			return Instance.flagAnimation[(int)LevelManager.DefendingCamp];
		}
	}
	
	public static float FlagTop {
		get {
			return Instance.flagTops[(int)LevelManager.DefendingCamp];
		}
	}
	
	public static float FlagBottom {
		get {
			return Instance.flagBottoms[(int)LevelManager.DefendingCamp];
		}
	}
	
	public static void BottomOutFlag () {
		// Sets health to zero directly, so the failure sequence in HitFlag does not start. A
		// duration of 0 snaps the flag to the bottom.
		_flagHealth = 0;
		Instance.PositionFlag(0);
	}

	public static void RaiseFlag () {
		GameManager.FlagAnimation.enabled = true;
		GameManager.FlagAnimation.GetComponent<UISprite>().enabled = true;
		// Restores full health and re-enables the flag animation and sprite turned off by the
		// level-over sequences; the flag tweens to the top over 1 s.
		_flagHealth = Instance.flagStartingHealth;
		Instance.PositionFlag(1);
	}

	public static void TallyFlag () {
		Instance.StartCoroutine(Instance.LowerFlag());
		
	}

	public IEnumerator LowerFlag () {
		// One gold medal per full 10 health, truncated. Example: health 73 gives 7 medals. The
		// flag tweens down over 0.2 × 7 = 1.4 s, the same time the loop takes at 0.2 s per medal.
		int l_medalBonus = (int)(_flagHealth / 10);
		// Health is zeroed before PositionFlag, so the tween targets the bottom. A later
		// WaveComplete also stops at its health check.
		_flagHealth = 0;

		PositionFlag(0.2f * l_medalBonus);
		
		for (int i = 0; i < l_medalBonus; i++) {
			GameObject l_medalDrop = Instantiate(Instance.medalPrefab);
			l_medalDrop.transform.SetParentAndReset(GameManager.PickupsContainer);
			l_medalDrop.transform.position = GameManager.FlagAnchor.position;
			l_medalDrop.transform.SetLocalZ(0);
			l_medalDrop.GetComponent<Medal>().MedalType = Enums.Currency.GOLD_MEDAL;
			yield return new WaitForSeconds(0.1f);
			// Each medal is collected 0.1 s after it appears. The broadcast reaches every object
			// in the pickups container, not only the medal just spawned.
			GameManager.PickupsContainer.BroadcastMessage("Collected", SendMessageOptions.DontRequireReceiver);
			yield return new WaitForSeconds(0.1f);
		}
	}

	public static void PowerupRaiseFlag () {
		_flagHealth += 50f;
		// Example: health 80 plus 50 is clamped to the 100 maximum. The tween lasts as long as the
		// current camp's flag-raising powerup animation.
		_flagHealth = Mathf.Clamp(_flagHealth, 0f, Instance.flagStartingHealth);
		if (LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM) {
			Instance.PositionFlag(GretchenPowerupAnimationLength);
		}
		else {
			Instance.PositionFlag(IronbuttPowerupAnimationLength);
		}
	}

	public static void HitFlag (float p_strength) {
		// A flag already down takes no more hits, so the failure below starts once.
		if (!Instance._godmode && _flagHealth > 0f) {
			_flagHealth -= p_strength;
			// The clamp keeps health within 0 to flagStartingHealth. Example: health 30 hit for 45
			// becomes 0 and sets the level to failed.
			_flagHealth = Mathf.Clamp(_flagHealth, 0f, Instance.flagStartingHealth);
			if (_flagHealth <= 0f) {
				LevelStatus = LevelStatus.FAILED;
				// Failure starts after a 0.3 s delay so the flag can be seen dropping.
				Instance.StartCoroutine(PositionFlagThenFail());
			}
			// The flag moves on every accepted hit, including the fatal one, so it animates to the
			// bottom during the 0.3 s before failure.
			Instance.PositionFlag(0.25f);
		}
	}

	public static IEnumerator PositionFlagThenFail () {
		yield return new WaitForSeconds(0.3f);
		WaitForFailedThenGoToLevelOver();
	}

	public static void PositionFlagThenComplete () {
		Instance.StartCoroutine(PositionFlagThenCompleteWave());
	}
	
	public static IEnumerator PositionFlagThenCompleteWave () {
		yield return new WaitForSeconds(0.3f);
		// WaveComplete runs after the delay and still checks health, so a flag that falls during
		// the wait stops completion.
		WaveComplete();
	}
	
	private void PositionFlag (float p_speed) {
		Vector2 l_position = FlagAnchor.transform.localPosition;
		// Interpolates from top to bottom by the missing share of health. Example: health 50 of
		// 100, top 0.4, bottom -0.26 gives 0.4 + (-0.66 × 0.5) = 0.07. Full health gives the top
		// and zero gives the bottom.
		l_position.y = FlagTop + ((FlagBottom - FlagTop) * (1 - (_flagHealth / flagStartingHealth)));

		// p_speed is the tween duration in seconds, not a rate. Only y is changed; x comes from
		// the anchor's current local position.
		TweenPosition.Begin(FlagAnchor.gameObject, p_speed, l_position);
	}
	#endregion
	
	#region Cheat Codes
	// Godmode Code
	private void OnGodmodeCode () {
		// Toggles rather than sets, so running this code or the everything code twice turns
		// godmode off again.
		_godmode = !_godmode;
		Debug.LogWarning("Godmode is " + ((_godmode) ? "Enabled !" : "Disabled !"));
	}
	
	// Money Code
	private void OnMoneyCode () {
		// Goes through MedalCount, so only the balance of the current skin changes; the setter's
		// clamp holds it at 999999.
		MedalCount = 999999;
		UpdateMedalCountLabel();
		Debug.LogWarning("Medal Count set to 999,999 !");
	}
	
	// Fullupgrade Code
	private void OnFullupgradeCode () {
		WeaponManager.ActiveWeapon.Upgrade(WeaponUpgradeLevel.UPGRADE_2);
		Debug.LogWarning("Current weapon fully upgraded !");
	}
	
	// Upgrade Code
	private void OnUpgradeCode () {
		WeaponManager.ActiveWeapon.Upgrade();
		Debug.LogWarning("Current weapon upgraded !");
	}
	
	// Ammo Code
	private void OnAmmoCode () {
		WeaponManager.InfiniteAmmo();
		Debug.LogWarning("Current weapon given unlimited ammo !");
	}
	
	// Powerhouse Code
	private void OnPowerhouseCode () {
		WeaponManager.UnlockAll();
		WeaponManager.UpgradeAll();
		WeaponManager.InfiniteAmmoAll();

		// Activating the partner object and marking it ready lets the partner fire without being
		// bought.
		NGUITools.SetActive(GameManager.PartnerTransform.gameObject, true);
		WeaponManager.PartnerReadyToFire = true;

		Debug.LogWarning("All camp weapons unlocked, fully upgraded, and given unlimited ammo !");
	}
	
	// Unlock Code
	private void OnUnlockCode () {

		WeaponManager.UnlockAll();
		NGUITools.SetActive(GameManager.PartnerTransform.gameObject, true);
		Debug.LogWarning("All camp weapons unlocked !");
	}
	
	// Nuke Code
	private void OnNukeCode () {
		GameManager.EnemyContainer.BroadcastMessage("PowerupDestroyAll", SendMessageOptions.DontRequireReceiver);
		Debug.LogWarning("NUKED !");
	}
	
	// Skip Code
	private void OnSkipCode () {
		LevelStatus = LevelStatus.COMPLETE;
		WaitForDropsThenGoToLevelOver();
		Debug.LogWarning("Level Skipped !");
	}

	private void OnDropmoneyCode () {
		// The medals spawn at the game blocker's position instead of an enemy's.
		DropMedals(5000, SharedUIManager.GameBlocker.transform);
		Debug.LogWarning("5000 Medals Dropped !");
	}
	
	private void OnPfreezeCode () {
		DropPowerup(GetPowerUps(0), SharedUIManager.GameBlocker.transform);
		Debug.LogWarning("Powerup freezing Dropped !");
	}
	
	private void OnPflagCode () {
		DropPowerup(GetPowerUps(1), SharedUIManager.GameBlocker.transform);
		Debug.LogWarning("Powerup flag Dropped !");
	}
	
	private void OnPkillallCode () {
		DropPowerup(GetPowerUps(2), SharedUIManager.GameBlocker.transform);
		Debug.LogWarning("Powerup killup Dropped !");
	}
	
	private void OnFailedCode () {
		// A hit equal to full health drops any positive health to zero and starts the failure
		// sequence, unless godmode is on.
		GameManager.HitFlag(Instance.flagStartingHealth);
		Debug.LogWarning("Level failed !");
	}
	
	private Enums.Powerup GetPowerUps (int type) {
		
		if (LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM) {
			// Type 0 or any unlisted value selects the freezing powerup, 1 the flag raiser and 2
			// kill all. This matches the slots of the Armand, Gretchen and Slimey getters for
			// Lakebottom and their Sunny Smiles counterparts.
			switch (type) {
			case 1:
				return Enums.Powerup.GRETCHEN;
			case 2:
				return Enums.Powerup.SLIMEY;
			default:
				return Enums.Powerup.ARMAND;
			}
		}
		else {
			switch (type) {
			case 1:
				return Enums.Powerup.IRON_BUTT_ROBOT;
			case 2:
				return Enums.Powerup.SQUIRT;
			default:
				return Enums.Powerup.HYPNO_TEDDY_BEAR;
			}
		}
		
	}
	
	// Everything
	private void OnEverythingCode () {
		// Order matters only because godmode toggles: its state after this call is the opposite of
		// its state before.
		OnPowerhouseCode();
		OnMoneyCode();
		OnGodmodeCode();
	}
	#endregion
	
	#region Medal Counter Functions
	private int MedalCount {
		get {
			if (LevelManager.Skin == GameSkin.Default) {
				return _medalDefault;
			}
			else {
				return _medalDotd;
			}
		}

		set {
			if (LevelManager.Skin == GameSkin.Default) {
				// The setter clamps to 0 to 999999, so Purchase and AddMedals through this
				// property cannot push the balance below zero or past six digits.
				_medalDefault = Mathf.Clamp(value, 0, 999999);
			}
			else {
				_medalDotd = Mathf.Clamp(value, 0, 999999);
			}
		}
	}
	public bool IsUnlockedDotd { get; private set; }
	public static void UnlockedDotd () {
		Instance.IsUnlockedDotd = true;
	}

	public static bool CanAfford(int p_price)
	{
		// Compares against the balance of the current skin only.
		return (p_price <= Instance.MedalCount);
	}
	
	public static void Purchase(int p_price)
	{
		Instance.MedalCount -= p_price;
		UpdateMedalCountLabel();
	}
	
	public static void UpdateMedalCountLabel () {
		// The n0 format adds group separators and drops decimals, e.g. 12345 becomes 12,345 under
		// cultures that use commas.
		SharedUIManager.MedalCountLabel.text = string.Format("{0:n0}",Instance.MedalCount);
	}
	public static void AddMedals(int p_amount)
	{
		Instance.MedalCount += p_amount;

		UpdateMedalCountLabel();
	}
	
	public static void AddMedals(int p_amount, GameSkin skin)
	{
		// This overload writes the skin's field directly, so the MedalCount clamp is not applied.
		// The label still shows the balance of the current skin.
		if (skin == Enums.GameSkin.DayOfTheDread) {
			Instance._medalDotd += p_amount;
		}
		else {
			Instance._medalDefault += p_amount;
		}

		UpdateMedalCountLabel();
	}
	
	public static void DropMedals (int p_amount, Transform p_enemy) {
		List<GameObject> l_medalList = new List<GameObject>();
		// Pays the amount out greedily, largest medal first, one medal per pass. A remainder below
		// the bronze value makes no medal and is dropped, and an amount below the bronze value
		// drops nothing.
		while (p_amount >= Constants.Drop.BRONZE_MEDAL_VALUE) {
			GameObject l_medalDrop = Instantiate(Instance.medalPrefab);
			l_medalDrop.transform.SetParentAndReset(GameManager.PickupsContainer);
			l_medalDrop.transform.position = p_enemy.position;
			l_medalDrop.transform.localPosition += new Vector3(Random.Range(-50f, 50f), Random.Range(-10f, 20f), 0);
			// Each drop starts at the enemy's world position and gets a random local offset. Its x
			// is then clamped to ±Screen.width/2.15 so it stays on screen. Example: a 1024-wide
			// screen gives about ±476.
			l_medalDrop.transform.localPosition = l_medalDrop.transform.localPosition.ClampX(-(Screen.width / 2.15f), Screen.width / 2.15f);
			l_medalDrop.transform.SetLocalZ(0);

			l_medalList.Add(l_medalDrop);
			
			if (p_amount >= Constants.Drop.GOLD_MEDAL_VALUE) {
				l_medalList[l_medalList.Count - 1].GetComponent<Medal>().MedalType = Enums.Currency.GOLD_MEDAL;
				p_amount -= Constants.Drop.GOLD_MEDAL_VALUE;
			}
			else if (p_amount >= Constants.Drop.SILVER_MEDAL_VALUE) {
				l_medalList[l_medalList.Count - 1].GetComponent<Medal>().MedalType = Enums.Currency.SILVER_MEDAL;
				p_amount -= Constants.Drop.SILVER_MEDAL_VALUE;
			}
			else {
				l_medalList[l_medalList.Count - 1].GetComponent<Medal>().MedalType = Enums.Currency.BRONZE_MEDAL;
				p_amount -= Constants.Drop.BRONZE_MEDAL_VALUE;
			}
		}
		
		// The force is applied after every medal exists, all from the same origin, so they scatter
		// from the enemy together.
		foreach (GameObject l_drop in l_medalList) {
			l_drop.GetComponent<Rigidbody>().AddExplosionForce(Random.Range(16f, 24f), p_enemy.position, 0f, 1f);
		}
	}
	
	public static void DropAmmo (Enums.Weapon p_ammo, Transform p_enemy) {
		GameObject l_ammoDrop = Instantiate(Instance.ammoPrefab);
		l_ammoDrop.transform.SetParentAndReset(GameManager.PickupsContainer);
		l_ammoDrop.transform.position = p_enemy.position;
		l_ammoDrop.transform.localPosition += new Vector3(Random.Range(-50f, 50f), Random.Range(-10f, 20f), 0);
		l_ammoDrop.transform.localPosition = l_ammoDrop.transform.localPosition.ClampX(-(Screen.width / 2.15f), Screen.width / 2.15f);
		l_ammoDrop.transform.SetLocalZ(0);
		l_ammoDrop.GetComponent<Ammo>().AmmoType = p_ammo;
		// Ammo pickups use the same placement, clamp and scatter force as medal drops, but each
		// call makes exactly one pickup.
		l_ammoDrop.GetComponent<Rigidbody>().AddExplosionForce(Random.Range(16f, 24f), p_enemy.position, 0f, 1f);
	}
	#endregion
	
	#region Powerups
	// Powerups Used to prepare the GameObject and animations.
	public static GameObject ArmandPowerup {
		get {
			// These six getters return the scene parent objects, not prefabs; they always read
			// powerupsParent, whatever the skin.
			return Instance.powerupsParent.lakeBottom.freezing;
		}
	}
	public static GameObject GretchenPowerup {
		get {
			return Instance.powerupsParent.lakeBottom.raisingFlag;
		}
	}
	public static GameObject SlimeyPowerup {
		get {
			return Instance.powerupsParent.lakeBottom.killAll;
		}
	}
	public static GameObject HypnoTeddyPowerup {
		get {
			return Instance.powerupsParent.sunnySmiles.freezing;
		}
	}
	public static GameObject IronbuttPowerup {
		get {
			return Instance.powerupsParent.sunnySmiles.raisingFlag;
		}
	}
	public static GameObject SquirtPowerup {
		get {
			return Instance.powerupsParent.sunnySmiles.killAll;
		}
	}

	// The prefabs used to use the powerups.
	private PowerupStruct GetData {
		get {
			// Selects the prefab set from camp and skin. Any skin other than DayOfTheDread falls
			// to the default set.
			if (LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM) {
				switch (LevelManager.Skin) {
				default:
					return defaultPowerups.lakeBottom;
				case Enums.GameSkin.DayOfTheDread:
					return dayOfTheDreadPowerups.lakeBottom;
				}
			}
			else {
				switch (LevelManager.Skin) {
				default:
					return defaultPowerups.sunnySmiles;
				case Enums.GameSkin.DayOfTheDread:
					return dayOfTheDreadPowerups.sunnySmiles;
				}
			}
		}
	}
	public static GameObject ArmandPowerupPrefab {
		get {
			// Armand and Hypno Teddy both read the freezing slot, and the other pairs share their
			// slots the same way; the defending camp inside GetData decides which character's
			// prefab comes back.
			return Instance.GetData.freezing;
		}
	}
	public static GameObject GretchenPowerupPrefab {
		get {
			return Instance.GetData.raisingFlag;
		}
	}
	public static GameObject SlimeyPowerupPrefab {
		get {
			return Instance.GetData.killAll;
		}
	}
	public static GameObject HypnoTeddyPowerupPrefab {
		get {
			return Instance.GetData.freezing;
		}
	}
	public static GameObject IronbuttPowerupPrefab {
		get {
			return Instance.GetData.raisingFlag;
		}
	}
	public static GameObject SquirtPowerupPrefab {
		get {
			return Instance.GetData.killAll;
		}
	}

	// Powerups' timings used to perform other actions, such as flag raising.
	public static float GretchenPowerupAnimationLength {
		get {
			// Uses the prefab for the current camp and skin. Without a PowerupSprite component the
			// flag tween defaults to 1 s.
			PowerupSprite l_powerupSprite = GretchenPowerupPrefab.GetComponent<PowerupSprite>();
			if (l_powerupSprite != null) {
				return l_powerupSprite.GetFrameTime();
			}
			return 1f;
		}
	}

	public static float IronbuttPowerupAnimationLength {
		get {
			PowerupSprite l_powerupSprite = IronbuttPowerupPrefab.GetComponent<PowerupSprite>();
			if (l_powerupSprite != null) {
				return l_powerupSprite.GetFrameTime();
			}
			return 1f;
		}
	}
	
	// Powerups floating medal on screen when they spawn.
	public static void DropPowerup (Enums.Powerup p_powerup, Transform p_enemy) {
		GameObject l_powerupDrop = Instantiate(Instance.powerupPrefab);
		l_powerupDrop.transform.SetParentAndReset(GameManager.PickupsContainer);
		l_powerupDrop.transform.position = p_enemy.position;
		l_powerupDrop.transform.localPosition += new Vector3(Random.Range(-50f, 50f), Random.Range(-10f, 20f), 0);
		// Placed like the medal and ammo drops: enemy position, random offset, x clamped to the
		// screen and z set to 0 before the scatter force.
		l_powerupDrop.transform.localPosition = l_powerupDrop.transform.localPosition.ClampX(-(Screen.width / 2.15f), Screen.width / 2.15f);
		l_powerupDrop.transform.SetLocalZ(0);
		l_powerupDrop.GetComponent<Powerup>().PowerupType = p_powerup;
		l_powerupDrop.GetComponent<Rigidbody>().AddExplosionForce(Random.Range(16f, 24f), p_enemy.position, 0f, 1f);
	}

	public static void UsePowerup (GameObject prefabParent, GameObject prefab, float p_time = -1) {
		// The parent is activated before the powerup is added to it. The default p_time of -1 is
		// passed on to SetTime unchanged.
		prefabParent.SetActive(true);
		GameObject l_powerup = Instantiate(prefab);
		l_powerup.transform.SetParentAndReset(prefabParent.transform);
		l_powerup.transform.localPosition = Vector3.zero;
		PowerupSprite l_powerupSprite = l_powerup.GetComponent<PowerupSprite>();
		l_powerupSprite.SetTime(p_time);
		l_powerupSprite.Play();
	}
	#endregion

	#region Save and Load
	public static void LoadCoin () 
	{
		/// OLD KEYS
		string _lakebottomKey = Constants.SaveLoad.PLAYER_DATA_PREFIX + Enums.Camp.LAKEBOTTOM + Constants.SaveLoad.PLAYER_MEDAL_SUFFIX;
		string _sunnySmilesKey = Constants.SaveLoad.PLAYER_DATA_PREFIX + Enums.Camp.SUNNY_SMILES + Constants.SaveLoad.PLAYER_MEDAL_SUFFIX;

		/// NEW KEYS
		string _skinCoinKey = Constants.SaveLoad.PLAYER_DATA_PREFIX + "CoinSaveLoadKey" + Constants.GetSkinSaveKey(Enums.GameSkin.Default)+ Constants.SaveLoad.PLAYER_MEDAL_SUFFIX;
		string _skinDotdCoinKey = Constants.SaveLoad.PLAYER_DATA_PREFIX + "CoinSaveLoadKey" + Constants.GetSkinSaveKey(Enums.GameSkin.DayOfTheDread) + Constants.SaveLoad.PLAYER_MEDAL_SUFFIX;
		
		// If either new per-skin key exists, both balances load from the new store and a missing
		// one reads as 0; the old keys are then ignored.
		if (ZPlayerPrefs.HasKey(_skinCoinKey) || ZPlayerPrefs.HasKey(_skinDotdCoinKey)) {
			Instance._medalDefault = ZPlayerPrefs.GetInt(_skinCoinKey, 0, true);
			Instance._medalDotd = ZPlayerPrefs.GetInt(_skinDotdCoinKey, 0, true);
		}
		else {
			int _saveLBMedals = 0;
			int _saveSSMedals = 0;
			
			if (PlayerPrefs.HasKey(_lakebottomKey)) {
				_saveLBMedals = PlayerPrefs.GetInt(_lakebottomKey, 0);
			}
			if (PlayerPrefs.HasKey(_sunnySmilesKey)) {
				_saveSSMedals = PlayerPrefs.GetInt(_sunnySmilesKey, 0);
			}
			
			int _totalMedals = 0;
			// Migration from the old per-camp PlayerPrefs keys: the two balances are added into
			// the default skin. Example: 300 and 200 become 500. If both are zero or missing, the
			// player gets the starting count instead, and the DayOfTheDread balance always starts
			// at 0.
			if (_saveLBMedals == 0 && _saveSSMedals == 0) {
				_totalMedals = Constants.Player.STARTING_MEDAL_COUNT;
			}
			else {
				_totalMedals = _saveLBMedals + _saveSSMedals;
			}

			Instance._medalDefault = _totalMedals;
			Instance._medalDotd = 0;

			// The migrated values are written and saved at once, so later loads take the new-key
			// branch above.
			ZPlayerPrefs.SetInt(_skinCoinKey, Instance._medalDefault);
			ZPlayerPrefs.SetInt(_skinDotdCoinKey, Instance._medalDotd);
			ZPlayerPrefs.Save();
		}

		UpdateMedalCountLabel();
	}

	public static void LoadGameSkin () {

		/// Clear the cache of any old DOTD assets.
		string _newVersionKey = Constants.SaveLoad.NEW_VERSION;
		// The cache is cleared only while the version key is missing, so this happens once per
		// install.
		if (!ZPlayerPrefs.HasKey(_newVersionKey)) {
			Caching.CleanCache();
			ZPlayerPrefs.SetInt(_newVersionKey, 1);
		}

		/// Load Player data
		string _dotd = Constants.SaveLoad.PLAYER_DATA_PREFIX + Constants.SaveLoad.PLAYER_DOTD_SUFFIX;
		Instance.IsUnlockedDotd = (ZPlayerPrefs.GetInt(_dotd, 0, true) == 1);
		string _skin = Constants.SaveLoad.PLAYER_DATA_PREFIX + Constants.SaveLoad.PLAYER_SKIN_SUFFIX;
		// A stored 0 selects Default and any other stored value selects DayOfTheDread.
		LevelManager.Skin = (ZPlayerPrefs.GetInt(_skin, 0, true) == 0) ? GameSkin.Default : GameSkin.DayOfTheDread;
	}

	public static void  SaveGameSkin () {
		/// Save player data
		string _dotd = Constants.SaveLoad.PLAYER_DATA_PREFIX + Constants.SaveLoad.PLAYER_DOTD_SUFFIX;
		string _skin = Constants.SaveLoad.PLAYER_DATA_PREFIX + Constants.SaveLoad.PLAYER_SKIN_SUFFIX;

		ZPlayerPrefs.SetInt(_dotd, 
		                    (Instance.IsUnlockedDotd) ? 1 : 0);
		// A locked skin always saves as Default, so the next LoadGameSkin cannot restore a skin
		// that has not been unlocked.
		if (!Instance.IsUnlockedDotd) {
			ZPlayerPrefs.SetInt(_skin, (int)Enums.GameSkin.Default);
		}
		else {
			ZPlayerPrefs.SetInt(_skin, (int)LevelManager.Skin);
		}

		ZPlayerPrefs.Save();
	}

	public static void SaveGame () {
		// Save weapon data
		WeaponManager.SaveCampLakebottomWeapons();
		WeaponManager.SaveCampSunnySmilesWeapons();

		/// Save Player data
		ZPlayerPrefs.SetInt(
			Constants.SaveLoad.PLAYER_DATA_PREFIX + 
			"CoinSaveLoadKey" + 
			Constants.GetSkinSaveKey(LevelManager.Skin) + 
			Constants.SaveLoad.PLAYER_MEDAL_SUFFIX,
			Instance.MedalCount);
		// The level is saved per camp and skin, and only when above zero, so progress at level 0
		// leaves any existing key unchanged.
		if (CurrentLevel > 0) {
			ZPlayerPrefs.SetInt(Constants.SaveLoad.PLAYER_DATA_PREFIX + 
			                    LevelManager.DefendingCamp +
			                    Constants.GetSkinSaveKey(LevelManager.Skin) +
			                    Constants.SaveLoad.PLAYER_LEVEL_SUFFIX, CurrentLevel);
		}

		ZPlayerPrefs.Save();
	}

	public static void SaveCoinOnly () {

		/// Save Player data
		ZPlayerPrefs.SetInt(
			Constants.SaveLoad.PLAYER_DATA_PREFIX + 
			"CoinSaveLoadKey" + 
			Constants.GetSkinSaveKey(LevelManager.Skin) + 
			Constants.SaveLoad.PLAYER_MEDAL_SUFFIX,
			Instance.MedalCount);
		
		ZPlayerPrefs.Save();
	}
	
	public static void LoadGame () {
		// UI setup runs before the weapon data is restored.
		WeaponManager.SetupInGameUI();
		WeaponManager.SetupStoreUI();

		// Restore weapon data
		WeaponManager.RestoreCampLakebottomWeapons();
		WeaponManager.RestoreCampSunnySmilesWeapons();
		LoadCoin();
		string _levelKey = Constants.SaveLoad.PLAYER_DATA_PREFIX + 
										LevelManager.DefendingCamp +
										Constants.GetSkinSaveKey(LevelManager.Skin) +
										Constants.SaveLoad.PLAYER_LEVEL_SUFFIX;

		// Migrate the level from the old unencrypted store if needed
		if (!ZPlayerPrefs.HasKey(_levelKey) && PlayerPrefs.HasKey(_levelKey)) {
			CurrentLevel = PlayerPrefs.GetInt(_levelKey, 0);
			if (CurrentLevel > 0) {
				ZPlayerPrefs.SetInt(_levelKey, CurrentLevel);
			}
		}
		else {
			CurrentLevel = ZPlayerPrefs.GetInt(_levelKey, 0, true);
		}

		UpdateMedalCountLabel();
	}

	public static void ResetCurrentCamp () {
		// weapon data
		if (LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM) {
			WeaponManager.ResetCampLakebottomWeapons();
		}
		else if (LevelManager.DefendingCamp == Enums.Camp.SUNNY_SMILES) {
			WeaponManager.ResetCampSunnySmilesWeapons();
		}
		
		// Player Level
		ZPlayerPrefs.DeleteKey(Constants.SaveLoad.PLAYER_DATA_PREFIX + 
		                       LevelManager.DefendingCamp +
		                       Constants.GetSkinSaveKey(LevelManager.Skin) +
		                       Constants.SaveLoad.PLAYER_LEVEL_SUFFIX);
		CurrentLevel = 0;

		UpdateMedalCountLabel();
		ZPlayerPrefs.Save();
	}
	#endregion
}
