/*
 * Runs a loading screen between the main menu, the game, the store and the coin store. On enable
 * it reads the static whatToLoad, shows the loading visuals and starts a coroutine for that
 * target. Each coroutine waits for window fades to end and unloads atlases the target does not
 * use. It then waits for Unity's unused-asset purge and loads the target's atlases and
 * backgrounds. Menu and stores are shown directly, while the game screen is overlaid and the
 * player must press continue or home.
 */
using UnityEngine;
using System.Collections;

public class LoadingScreenController: MonoBehaviour
{
    /// <summary>
    /// Callers set whatToLoad before the loading screen is enabled. OnEnable compares it by
    /// reference against the GameManager screens, and a value matching none of them starts no
    /// loading at all.
    /// </summary>
    public static UIPanel whatToLoad = null, lastScreenBeforeLoad = null;

	public UILabel tipLabel;
	
	public GameObject continueButton, homeButton;

	/// <summary>
	/// ContinueButtonClicked enables this screen. Only ShowGame assigns it, always to the game
	/// screen, so it stays null until a game load has finished.
	/// </summary>
	UIPanel screenToGoTo = null;
	
	/// <summary>
	/// Shown while loading the main menu, store or coin store. ShowGameScreen hides it and shows
	/// levelLoadingObjects instead.
	/// </summary>
	public GameObject gameLoadingObjects;

	public GameObject levelLoadingObjects;
	
	public UILabel levelLabel;

	public UILabel loadingLabel;
		
	#region Singleton
	static LoadingScreenController _instance = null;
	/// <summary>
	/// Every read of this property sets GameManager.GameStarted to false before returning, so the
	/// Instance lookups inside the Show methods also reset that flag. If no instance exists in the
	/// scene, a hidden, unsaved GameObject carrying this component is created, and none of its
	/// labels or buttons are assigned.
	/// </summary>
	public static LoadingScreenController Instance
	{
		get {
			GameManager.GameStarted = false;
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(LoadingScreenController)) as LoadingScreenController;
				if(_instance == null){
					_instance = new GameObject().AddComponent<LoadingScreenController>();
					_instance.hideFlags = HideFlags.HideAndDontSave;
				}
			}
			return _instance;
		}
	}
	#endregion
	
	/// <summary>
	/// Runs once, before the first OnEnable. It subscribes the two buttons and clears every atlas
	/// so loading starts from an empty set, then loads the fonts atlas and five fonts before any
	/// target-specific loading begins.
	/// </summary>
	public void Awake()
	{
		UIEventListener.Get(continueButton).onClick += ContinueButtonClicked;
		UIEventListener.Get(homeButton).onClick += HomeButtonPressed;
		UnloadAllAtlas();
		SharedUIManager.RemoveLoadingBackground();
		AtlasManager.LoadAtlas(Enums.AtlasOrder.FONTS);
		
		AtlasManager.LoadFont(Enums.FontOrder.AMMO);
		AtlasManager.LoadFont(Enums.FontOrder.COPY_LARGE);
		AtlasManager.LoadFont(Enums.FontOrder.HEADER);
		AtlasManager.LoadFont(Enums.FontOrder.LAKEBOTTOM_LEVEL_START);
		AtlasManager.LoadFont(Enums.FontOrder.SUNNY_SMILES_LEVEL_START);
	}
	
	private void UnloadAllAtlas()
	{
		// Iterates every value of each enum, so an atlas added to either enum is unloaded here
		// without changing this method.
		foreach (Enums.AtlasOrder i in System.Enum.GetValues(typeof(Enums.AtlasOrder))) {
			AtlasManager.UnloadAtlas(i);
		}
		foreach (Enums.FontImageAtlasOrder i in System.Enum.GetValues(typeof(Enums.FontImageAtlasOrder))) {
			AtlasManager.UnloadFontImageAtlas(i);
		}
	}

	private string[] _tipStrings = null;
	public void OnEnable() {
	    // The tip table is built only on the first enable, so the skin check below uses the skin
	    // at that moment, and a later skin change does not rebuild it. For the six entries, i runs
	    // 0 to 5 and reads TIP1 to TIP6, except index 2, which becomes TIP3_2 under DayOfTheDread.
	    if (_tipStrings == null) {
		    _tipStrings = new string[6];
	        for (int i = 0; i < _tipStrings.Length; i++) {
				if(LevelManager.Skin == Enums.GameSkin.DayOfTheDread && i == 2)
				{
		            _tipStrings[i] = Localization.Get("TIP3_2");
				}
				else
				{
		            _tipStrings[i] = Localization.Get("TIP" + (i + 1));
				}
	        }
	    }
		
		// The skin is refreshed before it picks the label colour: Default gets the first colour
		// and every other skin gets the second.
		LevelManager.CheckSkinChanged();
		if(LevelManager.Skin == Enums.GameSkin.Default)
		{
			loadingLabel.color = new Color(0.41568628f,0.29803923f,0.20392157f);
		}
		else
		{
			loadingLabel.color = new Color(0.80784315f,0.9411765f,0.8862745f);
		}
		
		// D2 pads the level number to two digits, so level 7 shows as "07" and level 12 as "12"
		// after the localized word.
		levelLabel.text = Localization.Get("LEVEL") + " " + GameManager.CurrentLevel1.ToString("D2");
		
		// Every branch shows the same loading background before starting its own load.
		if(whatToLoad == GameManager.MainScreen)
		{
			SharedUIManager.ShowBackground(Constants.Sprites.Game.LOADING_BACKGROUND);
			ShowMainScreen();
		}
		else if(whatToLoad == GameManager.GameScreen)
		{
			SharedUIManager.ShowBackground(Constants.Sprites.Game.LOADING_BACKGROUND);
			ShowGameScreen();
		}
		else if(whatToLoad == GameManager.StoreScreen)
		{
			SharedUIManager.ShowBackground(Constants.Sprites.Game.LOADING_BACKGROUND);
			ShowStoreScreen();
		}
		else if(whatToLoad == GameManager.CoinStoreScreen)
		{
			SharedUIManager.ShowBackground(Constants.Sprites.Game.LOADING_BACKGROUND);
			ShowCoinScreen();
		}
	}
	
	/// <summary>
	/// Enables the screen held in screenToGoTo, then closes the loading screen. The coin store has
	/// no branch here, and when screenToGoTo matches none of the branches the loading screen is
	/// still closed.
	/// </summary>
	public void ContinueButtonClicked(GameObject p_sender)
	{
		// Clicks are ignored while any window is fading, so the screen switch never starts in the
		// middle of a transition.
		if(!UIWindow.NothingFading)
		{
			return;
		}
		GameManager.GameStarted = false;
		if(screenToGoTo == GameManager.MainScreen)
		{
			GameManager.MainScreen.GetComponent<MainScreenController>().EnableScreen();
		}
		else if(screenToGoTo == GameManager.GameScreen)
		{
			GameManager.GameScreen.GetComponent<GameScreenController>().EnableScreen();
		}
		else if(screenToGoTo == GameManager.StoreScreen)
		{
			GameManager.StoreScreen.GetComponent<StoreScreenController>().EnableScreen();
		}
		UIWindow.Close(GameManager.LoadingScreen);
	}
	
	/// <summary>
	/// Home drops the prepared game and runs the main-menu load from the same loading screen.
	/// </summary>
	public void HomeButtonPressed(GameObject p_sender)
	{
		AudioManager.PlaySound(Constants.Audio.SFX.Buttons.DEFAULT);
		ShowMainScreen();
	}
	
	/// <summary>
	/// Shows the menu-style loading visuals and hides both buttons before the coroutine starts. The
	/// coroutine is started on this component, so deactivating this object stops it part-way.
	/// </summary>
	public void ShowMainScreen()
	{		
		LevelManager.Instance.StopAllCoroutines();
		NGUITools.SetActive(LoadingScreenController.Instance.gameLoadingObjects, true);
		NGUITools.SetActive(LoadingScreenController.Instance.levelLoadingObjects, false);

		NGUITools.SetActive(LoadingScreenController.Instance.homeButton, false);
		NGUITools.SetActive(LoadingScreenController.Instance.continueButton, false);
		StartCoroutine(LoadingScreenController.Instance.ShowMain());
	}
	
	private IEnumerator ShowMain()
	{
		yield return new WaitForSeconds(.1f);//wait to allow canvas to generate to smooth out animation.
		// Loading begins only once no window is fading. The 0.1 second wait always runs first, so
		// there is at least that delay even when nothing is fading.
		while(!UIWindow.NothingFading)
		{
			yield return null;
		}
		
		// Unloads the game, shop, power-up and boss atlases, including UI, which is loaded again
		// after the purge.
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.UI);

		AtlasManager.UnloadAtlas(Enums.AtlasOrder.LAKEBOTTOM_SHOP);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.SUNNY_SMILES_SHOP);

		AtlasManager.UnloadAtlas(Enums.AtlasOrder.WEAPON_MISC);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.SUNNY_SMILES_ENEMIES);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.LAKEBOTTOM_ENEMIES);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.IN_GAME_CHARACTERS);
		

		AtlasManager.UnloadAtlas(Enums.AtlasOrder.ARMAND_POWERUP);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.HYPNO_TEDDY_POWERUP);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.GRETCHEN_POWERUP);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.IRONBUTT_POWERUP);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.SLIMEY_POWERUP);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.SQUIRT_POWERUP);

		AtlasManager.UnloadAtlas(Enums.AtlasOrder.OL_TOOTHY);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.SUNNY_BOSS);

		AtlasManager.UnloadFontImageAtlas(Enums.FontImageAtlasOrder.STORE);
		AtlasManager.UnloadFontImageAtlas(Enums.FontImageAtlasOrder.GAME);
		AtlasManager.UnloadFontImageAtlas(Enums.FontImageAtlasOrder.GAME_END);

		UIRoot.Broadcast("Refresh");
	    // Yielding the purge resumes the coroutine only after it finishes. The unloaded atlases
	    // are therefore freed before the main-menu set is loaded, and the two sets are not held in
	    // memory together.
	    yield return Resources.UnloadUnusedAssets();

		// The screen character atlas is loaded with the DayOfTheDread skin whatever the current
		// skin is.
		AtlasManager.LoadAtlasForceSkin(Enums.AtlasOrder.SCREEN_CHARACTER, Enums.GameSkin.DayOfTheDread);
		AtlasManager.LoadAtlas(Enums.AtlasOrder.UI);
		AtlasManager.LoadAtlas(Enums.AtlasOrder.PLATE, true);
		AtlasManager.LoadAtlas(Enums.AtlasOrder.MAIN_MENU, true);
		AtlasManager.LoadAtlas(Enums.AtlasOrder.FONTS);
		AtlasManager.LoadFontImageAtlas(Enums.FontImageAtlasOrder.TITLE);

		SharedUIManager.HideSky();
		SharedUIManager.PreLoadBackground(Constants.Sprites.Game.MAIN_BACKGROUND);
		SharedUIManager.PreLoadBackground(Constants.Sprites.Game.LOADING_BACKGROUND);
		
		NGUITools.SetActive(LoadingScreenController.Instance.gameLoadingObjects, false);
		NGUITools.SetActive(LoadingScreenController.Instance.levelLoadingObjects, false);
		NGUITools.SetActive(LoadingScreenController.Instance.homeButton, false);
		NGUITools.SetActive(LoadingScreenController.Instance.continueButton, false);
		// The game screen object is deactivated before the main screen is shown, so it does not
		// stay active underneath the menu.
		NGUITools.SetActive(GameManager.GameScreen.gameObject, false);
		
		UIWindow.Show(GameManager.MainScreen);		
		
		//Set when done.
		GameManager.MainScreen.GetComponent<MainScreenController>().EnableScreen();

		UIRoot.Broadcast("Refresh");
		// This final purge is not yielded, so closing the loading screen does not wait for it to
		// finish.
		Resources.UnloadUnusedAssets();
		UIWindow.Close(GameManager.LoadingScreen);
	}
	
	public void ShowGameScreen()
	{		
		LevelManager.Instance.StopAllCoroutines();

		// The integer Random.Range excludes its upper bound, so the index runs from 0 to 5 for the
		// six tips. _tipStrings is filled in OnEnable, so this method must run after OnEnable has
		// built the table.
		tipLabel.text = _tipStrings[UnityEngine.Random.Range(0, _tipStrings.Length)];

		NGUITools.SetActive(gameLoadingObjects, false);
		NGUITools.SetActive(levelLoadingObjects, true);

		StartCoroutine(ShowGame());
	}
	
	private IEnumerator ShowGame()
	{
		yield return new WaitForSeconds(.1f);//wait to allow canvas to generate to smooth out animation.
		while(!UIWindow.NothingFading)
		{
			yield return null;
		}

		//prep clean/merge world.
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.MAIN_MENU);
		// Unloads menu, shop and every camp's enemy, power-up and boss atlases, plus the store and
		// title font images. The ones the current camp needs are loaded again after the purge.
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.SCREEN_CHARACTER);

		AtlasManager.UnloadAtlas(Enums.AtlasOrder.LAKEBOTTOM_SHOP);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.SUNNY_SMILES_SHOP);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.SUNNY_SMILES_ENEMIES);
		
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.HYPNO_TEDDY_POWERUP);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.IRONBUTT_POWERUP);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.SQUIRT_POWERUP);
		
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.LAKEBOTTOM_ENEMIES);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.ARMAND_POWERUP);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.GRETCHEN_POWERUP);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.SLIMEY_POWERUP);

		AtlasManager.UnloadAtlas(Enums.AtlasOrder.OL_TOOTHY);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.SUNNY_BOSS);

		AtlasManager.UnloadFontImageAtlas(Enums.FontImageAtlasOrder.STORE);
		AtlasManager.UnloadFontImageAtlas(Enums.FontImageAtlasOrder.TITLE);

		UIRoot.Broadcast("Refresh");
	    yield return Resources.UnloadUnusedAssets();

		//need to overwrite atlases in level..
		AtlasManager.LoadFontImageAtlas(Enums.FontImageAtlasOrder.GAME);
		AtlasManager.LoadFontImageAtlas(Enums.FontImageAtlasOrder.GAME_END);



		AtlasManager.LoadAtlas(Enums.AtlasOrder.PLATE, true);

		AtlasManager.LoadAtlas(Enums.AtlasOrder.UI);
		AtlasManager.LoadAtlas(Enums.AtlasOrder.FONTS);

		AtlasManager.LoadAtlas(Enums.AtlasOrder.WEAPON_MISC);
		AtlasManager.LoadAtlas(Enums.AtlasOrder.IN_GAME_CHARACTERS);

		// Only the defending camp's enemy and power-up atlases are loaded. The Sunny boss atlas
		// loads only under DayOfTheDread, and a camp value other than these two loads no camp
		// atlases.
		if(LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM)
		{
			SharedUIManager.HideSky();
			
			AtlasManager.LoadAtlas(Enums.AtlasOrder.LAKEBOTTOM_ENEMIES);
			AtlasManager.LoadAtlas(Enums.AtlasOrder.ARMAND_POWERUP);
			AtlasManager.LoadAtlas(Enums.AtlasOrder.GRETCHEN_POWERUP);
			AtlasManager.LoadAtlas(Enums.AtlasOrder.SLIMEY_POWERUP);
			
			
			AtlasManager.LoadAtlas(Enums.AtlasOrder.OL_TOOTHY);
			
			SharedUIManager.PreLoadBackground(Constants.Sprites.Game.LAKEBOTTOM_GAME_BACKGROUND);
		}
		else if(LevelManager.DefendingCamp == Enums.Camp.SUNNY_SMILES)
		{
			AtlasManager.LoadAtlas(Enums.AtlasOrder.SUNNY_SMILES_ENEMIES);

			AtlasManager.LoadAtlas(Enums.AtlasOrder.HYPNO_TEDDY_POWERUP);
			AtlasManager.LoadAtlas(Enums.AtlasOrder.IRONBUTT_POWERUP);
			AtlasManager.LoadAtlas(Enums.AtlasOrder.SQUIRT_POWERUP);

			if(LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
			{
				AtlasManager.LoadAtlas(Enums.AtlasOrder.SUNNY_BOSS);
			}
			// The day background and sky are used only for the Default skin in daytime; every
			// other combination gets the night set.
			if(LevelManager.Skin == Enums.GameSkin.Default && GameManager.IsDayTime)
			{
				SharedUIManager.PreLoadBackground(Constants.Sprites.Game.SUNNY_SMILES_GAME_DAY_BACKGROUND);
				SharedUIManager.PreLoadBackground(Constants.Sprites.Game.SUNNY_SMILES_GAME_DAY_SKY);
			}
			else
			{
				SharedUIManager.PreLoadBackground(Constants.Sprites.Game.SUNNY_SMILES_GAME_NIGHT_BACKGROUND);
				SharedUIManager.PreLoadBackground(Constants.Sprites.Game.SUNNY_SMILES_GAME_NIGHT_SKY);
			}
		}
		// The coroutine pauses on WaitForBuoy before marking the game as ready.
		yield return SharedUIManager.WaitForBuoy();

		SharedUIManager.PreLoadBackground(Constants.Sprites.Game.LOADING_BACKGROUND);

		// Stored on the singleton so ContinueButtonClicked knows which screen to enable. The game
		// screen is overlaid rather than shown, and the loading screen stays open with continue
		// and home visible until the player picks one.
		Instance.screenToGoTo = GameManager.GameScreen;

		NGUITools.SetActive(LoadingScreenController.Instance.continueButton, true);
		NGUITools.SetActive(LoadingScreenController.Instance.homeButton, true);
		UIWindow.Overlay(screenToGoTo);

		UIRoot.Broadcast("Refresh");
		Resources.UnloadUnusedAssets();
	}
	
	
	
	/// <summary>
	/// Uses the same visuals as the main-menu load, with both buttons hidden, because the store
	/// opens without waiting for a button press.
	/// </summary>
	public void ShowStoreScreen()
	{		
		LevelManager.Instance.StopAllCoroutines();

		NGUITools.SetActive(Instance.gameLoadingObjects, true);
		NGUITools.SetActive(Instance.levelLoadingObjects, false);

		NGUITools.SetActive(Instance.homeButton, false);
		NGUITools.SetActive(Instance.continueButton, false);
		
		StartCoroutine(Instance.ShowStore());
	}
	
	private IEnumerator ShowStore()
	{
		
		yield return new WaitForSeconds(.1f);//wait to allow canvas to generate to smooth out animation.
		while(!UIWindow.NothingFading)
		{
			yield return null;
		}
		
		//prep clean/merge world.
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.SCREEN_CHARACTER);

		AtlasManager.UnloadAtlas(Enums.AtlasOrder.WEAPON_MISC);

		AtlasManager.UnloadAtlas(Enums.AtlasOrder.SUNNY_SMILES_ENEMIES);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.LAKEBOTTOM_ENEMIES);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.IN_GAME_CHARACTERS);

		AtlasManager.UnloadAtlas(Enums.AtlasOrder.ARMAND_POWERUP);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.HYPNO_TEDDY_POWERUP);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.GRETCHEN_POWERUP);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.IRONBUTT_POWERUP);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.SLIMEY_POWERUP);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.SQUIRT_POWERUP);
		
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.OL_TOOTHY);
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.SUNNY_BOSS);
		
		AtlasManager.UnloadFontImageAtlas(Enums.FontImageAtlasOrder.GAME);
		AtlasManager.UnloadFontImageAtlas(Enums.FontImageAtlasOrder.GAME_END);
		AtlasManager.UnloadFontImageAtlas(Enums.FontImageAtlasOrder.TITLE);

		UIRoot.Broadcast("Refresh");
	    yield return Resources.UnloadUnusedAssets();

		AtlasManager.LoadFontImageAtlas(Enums.FontImageAtlasOrder.STORE);

		AtlasManager.LoadAtlas(Enums.AtlasOrder.MAIN_MENU);
		AtlasManager.LoadAtlas(Enums.AtlasOrder.UI);
		AtlasManager.LoadAtlas(Enums.AtlasOrder.FONTS);
		
		// Lakebottom hides the sky and loads its shop. Sunny Smiles picks the day or night
		// background by the same rule ShowGame uses, then loads its shop.
		if(LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM)
		{
			SharedUIManager.HideSky();

			AtlasManager.LoadAtlas(Enums.AtlasOrder.LAKEBOTTOM_SHOP);
			SharedUIManager.PreLoadBackground(Constants.Sprites.Game.LAKEBOTTOM_GAME_BACKGROUND);
		}
		else if(LevelManager.DefendingCamp == Enums.Camp.SUNNY_SMILES)
		{
			if(LevelManager.Skin == Enums.GameSkin.Default && GameManager.IsDayTime)
			{
				SharedUIManager.PreLoadBackground(Constants.Sprites.Game.SUNNY_SMILES_GAME_DAY_BACKGROUND);
				SharedUIManager.PreLoadBackground(Constants.Sprites.Game.SUNNY_SMILES_GAME_DAY_SKY);
			}
			else
			{
				SharedUIManager.PreLoadBackground(Constants.Sprites.Game.SUNNY_SMILES_GAME_NIGHT_BACKGROUND);
				SharedUIManager.PreLoadBackground(Constants.Sprites.Game.SUNNY_SMILES_GAME_NIGHT_SKY);
			}
			AtlasManager.LoadAtlas(Enums.AtlasOrder.SUNNY_SMILES_SHOP);
		}
		SharedUIManager.PreLoadBackground(Constants.Sprites.Game.LOADING_BACKGROUND);

		// Unlike ShowMain, this coroutine shows the store without closing the loading screen.
		UIWindow.Show(GameManager.StoreScreen);
		
		//Set when done.
		GameManager.StoreScreen.GetComponent<StoreScreenController>().EnableScreen();

		UIRoot.Broadcast("Refresh");
		Resources.UnloadUnusedAssets();
	}
	
	/// <summary>
	/// Same setup as ShowStoreScreen, but the coroutine it starts swaps only the UI atlas.
	/// </summary>
	public void ShowCoinScreen()
	{		
		LevelManager.Instance.StopAllCoroutines();

		NGUITools.SetActive(Instance.gameLoadingObjects, true);
		NGUITools.SetActive(Instance.levelLoadingObjects, false);
		
		NGUITools.SetActive(Instance.homeButton, false);
		NGUITools.SetActive(Instance.continueButton, false);
		
		StartCoroutine(Instance.ShowCoinStore());
	}
	
	private IEnumerator ShowCoinStore()
	{
		
		yield return new WaitForSeconds(.1f);//wait to allow canvas to generate to smooth out animation.
		while(!UIWindow.NothingFading)
		{
			yield return null;
		}
		
		//prep clean/merge world.
		AtlasManager.UnloadAtlas(Enums.AtlasOrder.UI);

		UIRoot.Broadcast("Refresh");
	    yield return Resources.UnloadUnusedAssets();

		AtlasManager.LoadAtlas(Enums.AtlasOrder.UI);

		// As with the store, the coin store is shown directly, and this coroutine does not close
		// the loading screen.
		UIWindow.Show(GameManager.CoinStoreScreen);
		
		//Set when done.
		GameManager.CoinStoreScreen.GetComponent<CoinStoreScreenController>().EnableScreen();

		UIRoot.Broadcast("Refresh");
		Resources.UnloadUnusedAssets();
	}
}
