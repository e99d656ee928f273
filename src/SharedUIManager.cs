/*
 * Holds one shared set of NGUI backgrounds, clouds, medal counter, input blocker and game-saved
 * notification, and exposes them through static methods that all reach a single lazily found
 * instance. Background textures are loaded from Resources by name, from a skin or shared folder
 * plus a quality subfolder, and a slot's old texture is usually unloaded before the slot is
 * cleared or refilled. PreLoadBackground fills a list that ShowBackground and ShowSky search by
 * name and take from before they fall back to loading, so preloading only saves a load when it
 * comes first. The main background name expands to two names, suffixed "1" and "2", drawn on two
 * textures whose depth depends on whether a sky texture is set. Skin-dependent choices read
 * LevelManager.Skin, and SwitchMainBackground writes it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SharedUIManager : MonoBehaviour {
	private static SharedUIManager _instance;
    /// <summary>
    /// Uses an existing SharedUIManager in the scene if there is one; otherwise it creates a bare
    /// one, whose inspector fields are all unset.
    /// </summary>
    public static SharedUIManager Instance {
        get {
            if (_instance == null) {
                _instance = FindObjectOfType(typeof(SharedUIManager)) as SharedUIManager;
                if (_instance == null) {
					_instance = new GameObject().AddComponent<SharedUIManager>();
					// HideAndDontSave keeps the created object out of the hierarchy and out of
					// saved scenes.
					_instance.hideFlags = HideFlags.HideAndDontSave;
                }
            }
            return _instance;
        }
    }

	//-----


	public GameObject gameBlocker;

	[Header("Shared NGUI Panel")]
	public UIPanel sharedUIPanel;

	[Header("Background Textures")]
	public UITexture gameBackgroundLoading;
	/// <summary>
	/// Shows the first main-background half, or any single background that is not the loading one.
	/// </summary>
	public UITexture gameBackground;
	public UITexture gameBackground2;
	/// <summary>
	/// Whether this holds a texture decides if the main backgrounds sit at depth 6 or 4.
	/// </summary>
	public UITexture gameBackgroundSky;

	[Header("Cloud Objects")]
	public UISpriteScroller mainCloudObject;
	public List<UITextureSwitcher> cloudObjects;

	[Space(5)]
	public Transform medalsEndPosition;
	public UIWidget medalCountObjects;
	public UILabel medalCountLabel;
	public UISprite medalCountSprite;
	public UIWidget medalCountAnchor;
	/// <summary>
	/// Its tweenFactor is 0 for the Default skin and 1 for the other skin.
	/// </summary>
	public TweenPosition backgroundTween;

	[Header("Game Saved Objects")]
	public TweenPosition gameSavedTween;

	[Header("Bouy Objects")]
	public BuoyContainer bouyContianer;

	/// <summary>
	/// Textures loaded ahead by name; an entry leaves the list when a background or sky takes it,
	/// and the list is emptied by UnloadAndReloadTextures.
	/// </summary>
	private List<Texture2D> preLoadedBackgrounds = new List<Texture2D>();

	//===== GET/SET


	public static Transform MedalsEndPosition {
		get {
			return Instance.medalsEndPosition;
		}
	}

	public static UILabel MedalCountLabel {
		get {
			return Instance.medalCountLabel;
		}
	}

	public static GameObject GameBlocker {
		get {
			return Instance.gameBlocker;
		}
	}

	//===== BLOCKER

	public static void BlockGame() {
		NGUITools.SetActive(Instance.gameBlocker, true);
	}

	public static void UnblockGame() {
		NGUITools.SetActive(Instance.gameBlocker, false);
	}

	//===== RESOUCES TEXTURE MANAGER

	public static UITexture BackgroundUITexture(string p_background) {
		if (p_background == Constants.Sprites.Game.LOADING_BACKGROUND) {
			Instance.sharedUIPanel.depth = 6;
			Instance.gameBackgroundLoading.gameObject.SetActive(true);
			if (Instance.gameBackground.mainTexture != null) {
				Resources.UnloadAsset(Instance.gameBackground.mainTexture);
				Instance.gameBackground.mainTexture = null;
			}
			if (Instance.gameBackground2.mainTexture != null) {
				Resources.UnloadAsset(Instance.gameBackground2.mainTexture);
				Instance.gameBackground2.mainTexture = null;
			}
			return Instance.gameBackgroundLoading;
		} else {
			if (Instance.gameBackgroundLoading.mainTexture != null) {
				Resources.UnloadAsset(Instance.gameBackgroundLoading.mainTexture);
				Instance.gameBackgroundLoading.mainTexture = null;
			}
			Instance.gameBackgroundLoading.gameObject.SetActive(false);
			Instance.gameBackground.gameObject.SetActive(true);
			Instance.gameBackground2.gameObject.SetActive(true);
			Instance.sharedUIPanel.depth = 4;
			// Main backgrounds go to 6 when a sky is set, and to 4 when none is.
			if (Instance.gameBackgroundSky.mainTexture != null) {
				Instance.gameBackground.depth = 6;
				Instance.gameBackground2.depth = 6;
			} else {
				Instance.gameBackground.depth = 4;
				Instance.gameBackground2.depth = 4;
			}
			return Instance.gameBackground;
		}

	}

	/// <summary>
	/// Applies the same depth rule as BackgroundUITexture, but the caller's flag decides instead of
	/// the sky texture.
	/// </summary>
	public static void SwapBackgroundDepth(bool showSkyTexture) {
		Instance.sharedUIPanel.depth = 4;
		if (showSkyTexture) {
			Instance.gameBackground.depth = 6;
			Instance.gameBackground2.depth = 6;
		} else {
			Instance.gameBackground.depth = 4;
			Instance.gameBackground2.depth = 4;
		}
	}

	/// <summary>
	/// Each filled slot keeps its texture's name, unloads the texture and reloads it by that name,
	/// so the new asset follows the current skin and the IsSHD flag.
	/// </summary>
	public static void UnloadAndReloadTextures() {

		// Drops the preloaded entries without unloading them.
		Instance.preLoadedBackgrounds.Clear();

		string bgName = string.Empty;
		if (Instance.gameBackgroundLoading.mainTexture != null) {
			bgName = Instance.gameBackgroundLoading.mainTexture.name;
			Resources.UnloadAsset(Instance.gameBackgroundLoading.mainTexture);
			Instance.gameBackgroundLoading.mainTexture = CheckMainBackground(bgName);
		}
		if (Instance.gameBackground.mainTexture != null) {
			bgName = Instance.gameBackground.mainTexture.name;
			Resources.UnloadAsset(Instance.gameBackground.mainTexture);
			Instance.gameBackground.mainTexture = CheckMainBackground(bgName);
		}
		if (Instance.gameBackground2.mainTexture != null) {
			bgName = Instance.gameBackground2.mainTexture.name;
			Resources.UnloadAsset(Instance.gameBackground2.mainTexture);
			Instance.gameBackground2.mainTexture = CheckMainBackground(bgName);
		}
		if (Instance.gameBackgroundSky.mainTexture != null) {
			bgName = Instance.gameBackgroundSky.mainTexture.name;
			Resources.UnloadAsset(Instance.gameBackgroundSky.mainTexture);
			Instance.gameBackgroundSky.mainTexture = CheckMainBackground(bgName);
		}

	}

	//===== BOUYS

	public static IEnumerator WaitForBuoy() {
		if (LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM && LevelManager.Skin == Enums.GameSkin.DayOfTheDread) {
			yield return Instance.bouyContianer.Enable();
		} else {
			yield return Instance.bouyContianer.Disable();
		}
	}

	//===== BACKGROUNDS

	public static void PreLoadBackground(string p_background) {
		// For a main name N, preloads N1 and N2 separately.
		if (p_background == Constants.Sprites.Game.MAIN_BACKGROUND) {
			string mainBG = p_background + "1";
			string mainBG2 = p_background + "2";
			PreLoadBackground(mainBG);
			PreLoadBackground(mainBG2);
		} else {
			// Names already preloaded are skipped; null entries, from failed loads, never match.
			for (int i = 0; i < Instance.preLoadedBackgrounds.Count; i++) {
				if (Instance.preLoadedBackgrounds[i] != null && Instance.preLoadedBackgrounds[i].name == p_background) {
					return;
				}
			}

			// A texture already shown under that name is listed again rather than loaded a second
			// time.
			if (Instance.gameBackgroundLoading.mainTexture != null && Instance.gameBackgroundLoading.mainTexture.name == p_background) {
				Instance.preLoadedBackgrounds.Add(Instance.gameBackgroundLoading.mainTexture as Texture2D);
			} else if (Instance.gameBackground.mainTexture != null && Instance.gameBackground.mainTexture.name == p_background) {
				Instance.preLoadedBackgrounds.Add(Instance.gameBackground.mainTexture as Texture2D);
			} else if (Instance.gameBackground2.mainTexture != null && Instance.gameBackground2.mainTexture.name == p_background) {
				Instance.preLoadedBackgrounds.Add(Instance.gameBackground2.mainTexture as Texture2D);
			} else {
				Instance.preLoadedBackgrounds.Add(CheckMainBackground(p_background));
			}
		}

	}

	/// <summary>
	/// Takes a preloaded texture first, and in that path the previous sky texture is not unloaded;
	/// otherwise it keeps a same-named sky or unloads it and loads from the skin folder.
	/// </summary>
	public static void ShowSky(string p_background) {
		if (Instance.preLoadedBackgrounds.Count > 0) {
			for (int i = 0; i < Instance.preLoadedBackgrounds.Count; i++) {
				if (Instance.preLoadedBackgrounds[i] != null && Instance.preLoadedBackgrounds[i].name == p_background) {
					Instance.gameBackgroundSky.mainTexture = Instance.preLoadedBackgrounds[i];
					Instance.preLoadedBackgrounds[i] = null;
					Instance.preLoadedBackgrounds.RemoveAt(i);
					return;
				}
			}
		}

		if (Instance.gameBackgroundSky.mainTexture != null) {
			if (Instance.gameBackgroundSky.mainTexture.name == p_background) {
				return;
			} else {
				Resources.UnloadAsset(Instance.gameBackgroundSky.mainTexture);
				Instance.gameBackgroundSky.mainTexture = null;
			}
		}

		Instance.gameBackgroundSky.mainTexture = LoadUITexture(p_background);
	}

	//-----

	public static void ShowMainBackground() {
		// Clearing onFinished stops a pending SwitchMainBackground callback from firing.
		Instance.backgroundTween.onFinished.Clear();
		// Snaps the tween to the start for Default or to the end otherwise, and disables it so
		// nothing animates.
		if (LevelManager.Skin == Enums.GameSkin.Default) {
			if (Instance.backgroundTween.tweenFactor > 0) {
				Instance.backgroundTween.ResetToBeginning();
			}
			Instance.backgroundTween.enabled = false;
		} else {
			if (Instance.backgroundTween.tweenFactor < 1f) {
				Instance.backgroundTween.ResetToEnding();
			}
			Instance.backgroundTween.enabled = false;
		}

		ShowBackground(Constants.Sprites.Game.MAIN_BACKGROUND);
	}

	/// <summary>
	/// Plays the tween toward the other skin, and the callback runs when it finishes.
	/// </summary>
	public static void SwitchMainBackground(System.Action callback = null) {
		Instance.backgroundTween.onFinished.Clear();
		if (callback != null) {
			Instance.backgroundTween.SetOnFinished(delegate() {
				callback();
			});
		}
		if (LevelManager.Skin == Enums.GameSkin.Default) {
			Instance.backgroundTween.PlayForward();
			// The skin changes at once, before the tween ends, so loads made right after this use
			// the new skin's folder.
			LevelManager.Skin = Enums.GameSkin.DayOfTheDread;
		} else {
			Instance.backgroundTween.PlayReverse();
			LevelManager.Skin = Enums.GameSkin.Default;
		}
	}

	/// <summary>
	/// For a main name N: N1 goes through BackgroundUITexture to gameBackground, and N2 goes
	/// straight to gameBackground2, so depths are set only once.
	/// </summary>
	public static void ShowBackground(string p_background) {
		if (p_background == Constants.Sprites.Game.MAIN_BACKGROUND) {
			string mainBG = p_background + "1";
			string mainBG2 = p_background + "2";
			ShowBackground(mainBG);
			ShowBackground(mainBG2);
			return;
		}

		// Any background whose name lacks the main name puts the tween back at the start and
		// disables it.
		if (p_background.IndexOf(Constants.Sprites.Game.MAIN_BACKGROUND) < 0) {
			if (Instance.backgroundTween.tweenFactor > 0) {
				Instance.backgroundTween.ResetToBeginning();
			}
			Instance.backgroundTween.enabled = false;
		}

		UITexture targetBG = (p_background == Constants.Sprites.Game.MAIN_BACKGROUND + "2") ? Instance.gameBackground2 : BackgroundUITexture(p_background);
		// A preloaded texture is used first and removed from the list; otherwise a same-named
		// texture is kept, or the old one is unloaded and a new one loaded.
		if (Instance.preLoadedBackgrounds.Count > 0) {
			for (int i = 0; i < Instance.preLoadedBackgrounds.Count; i++) {
				if (Instance.preLoadedBackgrounds[i] != null && Instance.preLoadedBackgrounds[i].name == p_background) {
					targetBG.mainTexture = Instance.preLoadedBackgrounds[i];
					Instance.preLoadedBackgrounds[i] = null;
					Instance.preLoadedBackgrounds.RemoveAt(i);
					return;
				}
			}
		}

		if (targetBG.mainTexture != null) {
			if (targetBG.mainTexture.name == p_background) {
				return;
			} else {
				Resources.UnloadAsset(targetBG.mainTexture);
				targetBG.mainTexture = null;
			}
		}

		targetBG.mainTexture = CheckMainBackground(p_background);
	}

	//-----

	static Texture2D CheckMainBackground(string name) {
		bool isShared = name.IndexOf(Constants.Sprites.Game.MAIN_BACKGROUND) >= 0;
		return LoadUITexture(name, isShared);
	}

	/// <summary>
	/// The path is folder + "Backgrounds/SHD/" or "Backgrounds/HD/" + name; a missing asset, or one
	/// that is not a Texture2D, gives null.
	/// </summary>
	static Texture2D LoadUITexture(string name, bool isShared = false) {
		string resourcesFolder = Constants.GetResourcesSkinFolder(LevelManager.Skin);
		if (isShared) {
			resourcesFolder = Constants.GetResourcesSharedFolder();
		}

		if (AtlasManagerInfo.IsSHD) {
			return Resources.Load(resourcesFolder + "Backgrounds/SHD/" + name) as Texture2D;
		} else {
			return Resources.Load(resourcesFolder + "Backgrounds/HD/" + name) as Texture2D;
		}
	}

	//-----

	public static void RemoveLoadingBackground() {
		if (Instance.gameBackgroundLoading.mainTexture != null) {
			Resources.UnloadAsset(Instance.gameBackgroundLoading.mainTexture);
			Instance.gameBackgroundLoading.mainTexture = null;
		}
	}

	/// <summary>
	/// Only gameBackground is cleared here; gameBackground2 keeps its texture.
	/// </summary>
	public static void HideBackground() {
		if (Instance.gameBackground.mainTexture != null) {
			Resources.UnloadAsset(Instance.gameBackground.mainTexture);
			Instance.gameBackground.mainTexture = null;
		}
	}

	public static void HideSky() {
		if (Instance.gameBackgroundSky.mainTexture != null) {
			Resources.UnloadAsset(Instance.gameBackgroundSky.mainTexture);
			Instance.gameBackgroundSky.mainTexture = null;
		}
	}

	//===== SETTINGS CLOUDS Y POSITION

	IEnumerator WaitForCloudAnchor(UISpriteScroller clouds) {

		yield return new WaitForEndOfFrame();

		clouds.StartScroll();

	}

	/// <summary>
	/// The target y is 116 under the Default skin and 0 otherwise; if the clouds are already there,
	/// scrolling is left running.
	/// </summary>
	public static void MoveCloudsForLakebottom() {

		float moveTo = 0;
		if (LevelManager.Skin == Enums.GameSkin.Default) {
			moveTo = 116f;
		}

		if (Instance.mainCloudObject.transform.localPosition.y == moveTo) {
			return;
		}

		Instance.mainCloudObject.Stop();

		Vector3 localPos = Instance.mainCloudObject.transform.localPosition;
		localPos.y = moveTo;
		Instance.mainCloudObject.transform.localPosition = localPos;

		Instance.StartCoroutine(Instance.WaitForCloudAnchor(Instance.mainCloudObject));
	}

	/// <summary>
	/// Moves the clouds to y 0, stopping and restarting the scroll only when they are not already
	/// there.
	/// </summary>
	public static void MoveCloudsForSunnySmiles() {

		if (Instance.mainCloudObject.transform.localPosition.y == 0) {
			return;
		}

		Instance.mainCloudObject.Stop();

		Vector3 localPos = Instance.mainCloudObject.transform.localPosition;
		localPos.y = 0;
		Instance.mainCloudObject.transform.localPosition = localPos;

		Instance.StartCoroutine(Instance.WaitForCloudAnchor(Instance.mainCloudObject));
	}

	/// <summary>
	/// Same steps as MoveCloudsForSunnySmiles: the clouds go to y 0 unless they are already there.
	/// </summary>
	public static void MoveCloudsForMenu() {

		if (Instance.mainCloudObject.transform.localPosition.y == 0) {
			return;
		}

		Instance.mainCloudObject.Stop();

		Vector3 localPos = Instance.mainCloudObject.transform.localPosition;
		localPos.y = 0;
		Instance.mainCloudObject.transform.localPosition = localPos;

		Instance.StartCoroutine(Instance.WaitForCloudAnchor(Instance.mainCloudObject));
	}

	//-----

	public static void ShowClouds(Color p_tint, bool isFailed = false) {

		string cloudTexture = Constants.kMainCloud;

		if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread && UIWindow.current != GameManager.MainScreen) {

			if (LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM) {
				if (isFailed) {
					cloudTexture = Constants.kSunnyCloudDotd;
				} else {
					cloudTexture = Constants.kLakeCloudDotd;
				}

			} else if (LevelManager.DefendingCamp == Enums.Camp.SUNNY_SMILES) {
				if (isFailed) {
					cloudTexture = Constants.kLakeCloudDotd;
				} else {
					cloudTexture = Constants.kSunnyCloudDotd;
				}
			}
		}

		for (int i = 0; i < Instance.cloudObjects.Count; i++) {
			UITextureSwitcher cloudObject = Instance.cloudObjects[i];
			// The name must be set before ReloadTexture so the new texture is the one loaded.
			cloudObject.textureName = cloudTexture;
			cloudObject.ReloadTexture();
			cloudObject.ResetWidget();
			cloudObject.SetColor(p_tint);
			cloudObject.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Only deactivates; the textures stay loaded.
	/// </summary>
	public static void HideClouds() {
		foreach (UITextureSwitcher cloudObject in Instance.cloudObjects) {
			cloudObject.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Positions after activating, so the anchors follow the current camp.
	/// </summary>
	public static void ShowMedalCount() {
		NGUITools.SetActive(Instance.medalCountObjects.gameObject, true);
		PositionMedalCount();
	}
	
	public static void HideMedalCount() {
		NGUITools.SetActive(Instance.medalCountObjects.gameObject, false);
	}
	
	/// <summary>
	/// Lakebottom puts a strip from 4 to 248 units, 244 wide, at the panel's left edge; other camps
	/// mirror it at the right edge with -4 and -248.
	/// </summary>
	public static void PositionMedalCount() {
		// Left
		if (LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM) {
			Instance.medalCountObjects.pivot = UIWidget.Pivot.TopLeft;
			Instance.medalCountObjects.leftAnchor.Set(Instance.sharedUIPanel.leftAnchor.relative, 4f);
			Instance.medalCountObjects.rightAnchor.Set(Instance.sharedUIPanel.leftAnchor.relative, 248f);
			// Applies the new anchors immediately.
			Instance.medalCountObjects.UpdateAnchors();
		} else {
			Instance.medalCountObjects.pivot = UIWidget.Pivot.TopRight;
			Instance.medalCountObjects.rightAnchor.Set(Instance.sharedUIPanel.rightAnchor.relative, -4f);
			Instance.medalCountObjects.leftAnchor.Set(Instance.sharedUIPanel.rightAnchor.relative, -248f);
			Instance.medalCountObjects.UpdateAnchors();
		}
	}

	//===== GAME SAVED

	public static void CancelNotifications() {
		Instance.gameSavedTween.onFinished.Clear();
		Instance.gameSavedTween.delay = 1.7f;
		Instance.gameSavedTween.PlayReverse();
	}

	/// <summary>
	/// Resetting first lets a repeated save restart the slide-in, and delay 0 replaces the 1.7 left
	/// by a previous cancel.
	/// </summary>
	public static void ShowGameSavedNotification() {
		Instance.gameSavedTween.ResetToBeginning();
		Instance.gameSavedTween.onFinished.Clear();
		Instance.gameSavedTween.SetOnFinished(CancelNotifications);
		Instance.gameSavedTween.delay = 0f;
		Instance.gameSavedTween.PlayForward();
	}
	
}
