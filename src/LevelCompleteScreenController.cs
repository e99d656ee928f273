/*
 * Runs the level-won screen. Each time it is enabled, it shows the skin's decor, labels the level,
 * and mirrors the home button to the side that suits the defending camp. It then advances and
 * saves progress, and flags game over when the camp's level count is reached. The continue button
 * either switches the shared level-over screen to its game-complete panel or loads the store
 * screen, and the home button loads the main screen. Both buttons ignore clicks while a window is
 * fading.
 */
using UnityEngine;
using System.Collections;
public class LevelCompleteScreenController : MonoBehaviour 
{
	
	private static LevelCompleteScreenController _instance;
	public static LevelCompleteScreenController Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType (typeof(LevelCompleteScreenController)) as LevelCompleteScreenController;
				if(_instance == null)
				{
					GameObject g = new GameObject();					
					_instance = g.AddComponent<LevelCompleteScreenController>();	
					_instance.hideFlags =HideFlags.HideAndDontSave;
				}
			}
			return _instance;			
		}
	}
	
	public GameObject continueButton;
	public GameObject homeButton;
	public GameObject lakebottomObjects;
	public GameObject sunnySmilesObjects;
	public UILabel levelLabel;
	
	private bool _gameOver;
	public GameObject[] blinkEyes;
	
	public GameObject[] defaultObjSkins;
	public GameObject[] dotdObjSkins;
	public UITextureSwitcher decoration;
	
	private UISprite _homeBtnSprite;
	private bool _applicationQuitting = false;
	
	/// <summary>
	/// Hides the eyes, then loops forever: it waits a random 5 to 10 seconds, shows the eyes for a
	/// tenth of a second and hides them again.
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
		
		UIEventListener.Get (continueButton).onClick += this.ContinueButtonClicked;
		UIEventListener.Get (homeButton).onClick += this.HomeButtonPressed;
	}
	
	public void OnEnable()
	{
		GoogleAnalytics.TrackScreen("Level Completed Screen");
		ShowSkin();
		// Built before LevelManager.NextLevel runs below. D2 pads to two digits, so 3 becomes
		// "03".
		levelLabel.text = Localization.Get ("LEVEL") + " " + GameManager.CurrentLevel1.ToString ("D2");
		
		if(_homeBtnSprite == null)
		{
			_homeBtnSprite = homeButton.GetComponent<UISprite>();
		}
		
		BoxCollider bc = _homeBtnSprite.GetComponent<BoxCollider>();
		
		Vector3 bcCenter = bc.center;		
		
		if (LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM) {
			SharedUIManager.ShowBackground(Constants.Sprites.Game.LAKEBOTTOM_GAME_BACKGROUND);
			NGUITools.SetActive(lakebottomObjects, true);
			NGUITools.SetActive(sunnySmilesObjects, false);
			
			// Forces the collider center negative here and positive in the other branch, whatever
			// its sign was; for example, 56 becomes -56. This matches the anchors, which pin a
			// 112-wide button to the right edge of the level-over screen instead of the left.
			bcCenter.x = Mathf.Abs(bcCenter.x) * -1;
			_homeBtnSprite.rightAnchor.Set (GameManager.LevelOverScreen.rightAnchor.relative, 0.0f);
			_homeBtnSprite.leftAnchor.Set (GameManager.LevelOverScreen.rightAnchor.relative, -112);
			_homeBtnSprite.UpdateAnchors();			
			
		} else {
			if(LevelManager.Skin == Enums.GameSkin.Default && GameManager.IsDayTime)
			{
				SharedUIManager.ShowSky(Constants.Sprites.Game.SUNNY_SMILES_GAME_DAY_SKY);
				SharedUIManager.ShowBackground(Constants.Sprites.Game.SUNNY_SMILES_GAME_DAY_BACKGROUND);
			}
			else
			{
				SharedUIManager.ShowSky(Constants.Sprites.Game.SUNNY_SMILES_GAME_NIGHT_SKY);
				SharedUIManager.ShowBackground(Constants.Sprites.Game.SUNNY_SMILES_GAME_NIGHT_BACKGROUND);
			}
			NGUITools.SetActive(lakebottomObjects, false);
			NGUITools.SetActive(sunnySmilesObjects, true);
			bcCenter.x = Mathf.Abs(bcCenter.x);
			
			_homeBtnSprite.leftAnchor.Set (GameManager.LevelOverScreen.leftAnchor.relative, 0.0f);
			_homeBtnSprite.rightAnchor.Set (GameManager.LevelOverScreen.leftAnchor.relative, 112.0f);
			_homeBtnSprite.UpdateAnchors();			
		}
		
		bc.center = bcCenter;
		
		// NextLevel runs before SaveGame, so whatever it changes goes into the save. It also runs
		// before the check below, which therefore compares the value it leaves in CurrentLevel.
		LevelManager.NextLevel ();
		GameManager.SaveGame();
		SharedUIManager.ShowGameSavedNotification();
		
		// Cleared on every enable so an earlier game over cannot carry into this visit. It is set
		// only when CurrentLevel equals the defending camp's level count, and in that case the
		// camp is also reset.
		_gameOver = false;
		if (GameManager.CurrentLevel == ((LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM) ? GameManager.CampLakebottomLevelCount : GameManager.CampSunnySmilesLevelCount)) {
			SharedUIManager.HideMedalCount();
			GameManager.ResetCurrentCamp ();
			_gameOver = true;
		}
		
		// Each enable starts one more blink coroutine for each eyes object.
		foreach(GameObject o in blinkEyes)
		{
			StartCoroutine(Blink(o));
		}
		
		Destroy(GameObject.Find("LevelCompleteAnimation"));
	}
	
	/// <summary>
	/// Turns off both decor sets, then turns on the set for the current skin. Default also clears
	/// and hides the decoration. DayOfTheDread picks the decoration's texture and position by camp.
	/// Any other skin leaves both sets off and the decoration untouched.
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
		}
		else if(LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
		{
			for (int i = 0; i < dotdObjSkins.Length; i++)
			{
				dotdObjSkins[i].SetActive(true);
			}
			
			if (LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM) {
				decoration.textureName = "plate_levelwin_lights_lb";
				decoration.transform.localPosition = new Vector3(-1.0f, -66.0f, 0.0f);
			}
			else
			{
				decoration.textureName = "plate_levelwin_lights_ss";
				decoration.transform.localPosition = new Vector3(-8.0f, -66.0f, 0.0f);
			}
			
			decoration.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Lets OnDisable skip touching scene objects while the application is shutting down, since
	/// Unity also calls OnDisable then.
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
	
	public void ContinueButtonClicked(GameObject p_sender)
	{
		if( UIWindow.NothingFading )
		{
			AudioManager.PlaySound (Constants.Audio.SFX.Buttons.DEFAULT, false);
			// On game over the player stays inside the level-over screen: sky and clouds are
			// hidden and ShowGameOver swaps in the game-complete panel. Otherwise the loading
			// screen is told to open the store screen next.
			if (_gameOver == true) {
				SharedUIManager.HideSky();
				SharedUIManager.HideClouds();
				LevelOverScreenController.ShowGameOver();
			} else {
				LoadingScreenController.whatToLoad = GameManager.StoreScreen;
				UIWindow.Show(GameManager.LoadingScreen);
			}
		}
	}	
	
	public void HomeButtonPressed (GameObject p_sender)
	{
		if( UIWindow.NothingFading )
		{
			AudioManager.PlaySound (Constants.Audio.SFX.Buttons.DEFAULT, false);
			LoadingScreenController.whatToLoad = GameManager.MainScreen;
			UIWindow.Show(GameManager.LoadingScreen);
		}
	}
}
