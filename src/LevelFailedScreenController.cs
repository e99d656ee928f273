/*
 * Runs the level-lost screen, which is built like the level-won screen but does not advance the
 * level or check for game over. Each enable picks the skin decor and a header sprite, labels the
 * current level, mirrors the home button by defending camp, and sets sky, background and clouds.
 * It then saves the game and starts the eye blinks. Home loads the main screen, and try again
 * restarts the level and loads the store screen; both ignore clicks while a window is fading.
 */
using UnityEngine;
using System.Collections;

public class LevelFailedScreenController : MonoBehaviour {

	private static LevelFailedScreenController _instance;
	public static LevelFailedScreenController Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType (typeof(LevelFailedScreenController)) as LevelFailedScreenController;
				if(_instance == null)
				{
					GameObject g = new GameObject();					
					_instance = g.AddComponent<LevelFailedScreenController>();
					_instance.hideFlags =HideFlags.HideAndDontSave;
				}
			}
			return _instance;			
		}
	}

	public GameObject homeButton;
	public GameObject tryAgainButton;
	public GameObject lakebottomObjects;
	public GameObject sunnySmilesObjects;
	public UILabel levelLabel;
	public GameObject[] blinkEyes;
	
	public GameObject[] defaultObjSkins;
	public GameObject[] dotdObjSkins;
	public UISprite headerSprite;
	public UITextureSwitcher decoration;
	
	private UISprite _homeBtnSprite;
	private bool _applicationQuitting = false;

	/// <summary>
	/// Same blink cycle as the level-won screen: a random 5 to 10 second wait, then the eyes show
	/// for 0.1 seconds.
	/// </summary>
	IEnumerator Blink(GameObject p_eyes)
	{
		NGUITools.SetActive(p_eyes, false);
		while(true)
		{
			yield return new WaitForSeconds(NGUITools.RandomRange(5,10));
			NGUITools.SetActive(p_eyes, true);
			yield return new WaitForSeconds(0.1f);
			NGUITools.SetActive(p_eyes, false);
		}
	}

	public void Awake()
	{		
		_homeBtnSprite = homeButton.GetComponent<UISprite>();
		UIEventListener.Get (homeButton).onClick += this.HomeButtonPressed;
		UIEventListener.Get (tryAgainButton).onClick += this.TryAgainButtonPressed;
	}
	
	public void OnEnable()
	{
		GoogleAnalytics.TrackScreen("Gameover Screen");
		ShowSkin();
		levelLabel.text = Localization.Get ("LEVEL") + " " + GameManager.CurrentLevel1.ToString ("D2");
		
		if(_homeBtnSprite == null)
		{
			_homeBtnSprite = homeButton.GetComponent<UISprite>();
		}
		
		BoxCollider bc = _homeBtnSprite.GetComponent<BoxCollider>();
		
		Vector3 bcCenter = bc.center;		
		
		if (LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM) {
			NGUITools.SetActive(lakebottomObjects, true);
			NGUITools.SetActive(sunnySmilesObjects, false);
			
			// The collider center's sign is forced to match the edge the button is anchored to:
			// negative with the right-edge anchors here, positive with the left-edge anchors
			// below.
			bcCenter.x = Mathf.Abs(bcCenter.x) * -1;
			_homeBtnSprite.rightAnchor.Set (GameManager.LevelOverScreen.rightAnchor.relative, 0.0f);
			_homeBtnSprite.leftAnchor.Set (GameManager.LevelOverScreen.rightAnchor.relative, -112);
			_homeBtnSprite.UpdateAnchors();			
			
			// In this Lakebottom branch the code shows the Sunny Smiles sky and background. Under
			// DayOfTheDread it uses the night versions with the clouds flag set to true; otherwise
			// it uses the day versions. Either way it then calls MoveCloudsForSunnySmiles.
			if(LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
			{
				SharedUIManager.ShowSky(Constants.Sprites.Game.SUNNY_SMILES_GAME_NIGHT_SKY);
				SharedUIManager.ShowBackground(Constants.Sprites.Game.SUNNY_SMILES_GAME_NIGHT_BACKGROUND);
				SharedUIManager.ShowClouds(Constants.Sprites.Game.SUNNY_SMILES_NIGHT_CLOUDS_TINT, true);
			}
			else
			{
				SharedUIManager.ShowSky(Constants.Sprites.Game.SUNNY_SMILES_GAME_DAY_SKY);
				SharedUIManager.ShowBackground(Constants.Sprites.Game.SUNNY_SMILES_GAME_DAY_BACKGROUND);
				SharedUIManager.ShowClouds(Constants.Sprites.Game.SUNNY_SMILES_DAY_CLOUDS_TINT, false);
			}
			SharedUIManager.MoveCloudsForSunnySmiles();
		} else {
			NGUITools.SetActive(lakebottomObjects, false);
			NGUITools.SetActive(sunnySmilesObjects, true);
			bcCenter.x = Mathf.Abs(bcCenter.x);
			_homeBtnSprite.leftAnchor.Set (GameManager.LevelOverScreen.leftAnchor.relative, 0.0f);
			_homeBtnSprite.rightAnchor.Set (GameManager.LevelOverScreen.leftAnchor.relative, 112.0f);
			_homeBtnSprite.UpdateAnchors();			
			
			// The other camp gets the Lakebottom background. Both skin branches call
			// SwapBackgroundDepth(false) and differ only in cloud tint and flag: white with true
			// for DayOfTheDread.
			SharedUIManager.ShowBackground(Constants.Sprites.Game.LAKEBOTTOM_GAME_BACKGROUND);
			
			if(LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
			{
				SharedUIManager.SwapBackgroundDepth(false);
				SharedUIManager.ShowClouds(Color.white, true);
			}
			else
			{
				SharedUIManager.SwapBackgroundDepth(false);
				SharedUIManager.ShowClouds(Constants.Sprites.Game.LAKEBOTTOM_DAY_CLOUDS_TINT, false);
			}
			
			SharedUIManager.MoveCloudsForLakebottom();
		}
		
		bc.center = bcCenter;

		// Unlike the level-won screen, nothing advances the level before saving.
		GameManager.SaveGame();
		SharedUIManager.ShowGameSavedNotification();
		
		foreach(GameObject o in blinkEyes)
		{
			StartCoroutine(Blink(o));
		}
		
		Destroy(GameObject.Find("LevelCompleteAnimation"));
	}
	
	/// <summary>
	/// Turns off both decor sets and enables the current skin's set. Under either named skin, the
	/// header sprite follows the defending camp. Default clears and hides the decoration, while
	/// DayOfTheDread assigns a camp-specific decoration texture and shows it. Any other skin leaves
	/// both sets off and the header and decoration unchanged.
	/// </summary>
	void ShowSkin()
	{
		for (int i = 0; i < defaultObjSkins.Length; i++)
		{
			defaultObjSkins[i].SetActive(false);		
		}
		
		for (int i = 0; i < dotdObjSkins.Length; i++)
		{
			dotdObjSkins[i].SetActive(false);		
		}
		
		if(LevelManager.Skin == Enums.GameSkin.Default)
		{
			for (int i = 0; i < defaultObjSkins.Length; i++)
			{
				defaultObjSkins[i].SetActive(true);		
			}
			
			decoration.CleanTexture();
			decoration.gameObject.SetActive(false);
			
			if (LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM) {
				headerSprite.spriteName = "hdr_levellose_lkbtm";
			}
			else
			{
				headerSprite.spriteName = "hdr_levellose_snysmls";
			}
		}
		else if(LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
		{
			for (int i = 0; i < dotdObjSkins.Length; i++)
			{
				dotdObjSkins[i].SetActive(true);
			}
			
			if (LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM) {
				headerSprite.spriteName = "hdr_levellose_lkbtm";
				decoration.textureName = "plate_levellose_lights_ss";
			}
			else
			{
				headerSprite.spriteName = "hdr_levellose_snysmls";
				decoration.textureName = "plate_levellose_lights_lb";
			}
			
			decoration.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Sets the flag OnDisable checks: Unity also calls OnDisable during shutdown, and the flag
	/// makes it return before touching the camp objects.
	/// </summary>
	void OnApplicationQuit() {
		_applicationQuitting = true;
	}

	public void OnDisable()
	{
		if (_applicationQuitting) return;
		NGUITools.SetActive(lakebottomObjects, false);
		NGUITools.SetActive(sunnySmilesObjects, false);
	}
	
	public void HomeButtonPressed (GameObject p_sender)
	{
		if(UIWindow.NothingFading)
		{
			AudioManager.PlaySound (Constants.Audio.SFX.Buttons.DEFAULT, false);
			LoadingScreenController.whatToLoad = GameManager.MainScreen;
			UIWindow.Show(GameManager.LoadingScreen);
		}
	}

	public void TryAgainButtonPressed (GameObject p_sender)
	{
		if(UIWindow.NothingFading)
		{
			AudioManager.PlaySound (Constants.Audio.SFX.Buttons.DEFAULT, false);
			// RestartLevel runs before the loading screen is shown. The loading screen then opens
			// the store screen, the same route that continue takes after a level is won but not
			// the last one.
			LevelManager.RestartLevel ();
			LoadingScreenController.whatToLoad = GameManager.StoreScreen;
			UIWindow.Show (GameManager.LoadingScreen);
		}
	}
}
