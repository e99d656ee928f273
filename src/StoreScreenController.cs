/*
 * Runs the weapons store screen: a paged scroll view with page dots, a Done button that saves and
 * starts the level behind the loading screen, and a Store button that opens the coin store. Update
 * calls SetPageDot every frame to derive the current page from the grid's scroll offset and
 * restyle the dots. The other dots get click handlers that centre the view on their page.
 * EnableScreen picks backgrounds and music for the camp and skin, then activates the panel.
 */
using UnityEngine;
using System;

public class StoreScreenController : MonoBehaviour
{
	private static StoreScreenController _instance;

	public GameObject doneButton;
	public GameObject storeButton;
	public UIScrollView scrollView;
	public UIGrid pageGrid;
	public UISprite[] _pageDots;
	public Transform[] _pages;
	public UICenterOnChild centerOnChild;

	private UIPanel _panel;

	private int _currentIndex = -1;

	public static StoreScreenController Instance
	{
		get
		{
			// Uses an existing controller in the scene if there is one; otherwise it creates a
			// hidden GameObject whose public fields are all unassigned.
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(StoreScreenController)) as StoreScreenController;
				
				if(_instance == null)
				{
					_instance = new GameObject().AddComponent<StoreScreenController>();
					_instance.hideFlags = HideFlags.HideAndDontSave;
				}
			}
			
			return _instance;
		}
	}

	private int GetPageIndexFromObjectName(GameObject obj)
	{
		// Reads the name's last character as the page number, e.g. "Dot2" gives 2. Only pages 0 to
		// 9 fit, and a non-digit ending makes Convert throw a FormatException.
		string last = obj.name.Substring(obj.name.Length - 1, 1);

		return Convert.ToInt32(last);
	}
	
	public void OnEnable()
	{
		GoogleAnalytics.TrackScreen("Weapons Store Screen");
		
		GoogleAnalytics.TrackEvent("Weapons Store Screen", LevelManager.Skin.ToString(), LevelManager.DefendingCamp.ToString(), GameManager.CurrentLevel);

		SharedUIManager.ShowMedalCount();

		// Resetting on every showing reopens the store at its starting scroll position.
		scrollView.ResetPosition();
		scrollView.UpdatePosition();
	}
	
	public void Awake()
	{
		_panel = GetComponent<UIPanel>();
		
		UIEventListener.Get(doneButton).onClick 	+= DoneButtonClicked;
		UIEventListener.Get(storeButton).onClick	+= StoreButtonClicked;
	}

	public void Update() { SetPageDot(); }
	public void SetPageDot(int p_page = -1)
	{
		if(p_page == -1)
			p_page = Mathf.RoundToInt(Mathf.Clamp(Mathf.Abs(pageGrid.transform.parent.localPosition.x), 0, _pageDots.Length * pageGrid.cellWidth) / pageGrid.cellWidth);

		// Keeps explicit or derived pages within the dot array, so -2 becomes 0.
		p_page = Mathf.Clamp(p_page, 0, _pageDots.Length - 1);

		// Dots are rebuilt only when the page changes, not on every frame.
		if(_currentIndex != p_page)
		{
			_currentIndex = p_page;

			for(int i = 0; i < _pageDots.Length; ++i)
			{
				// Removing before adding stops handlers from stacking; the current dot gets none,
				// so tapping it does nothing.
				UIEventListener.Get(_pageDots[i].gameObject).onClick -= PageDotClicked;

				if(i == _currentIndex) _pageDots[i].spriteName = Constants.Sprites.PAGEDOT_ON;
				else
				{
					_pageDots[i].spriteName = Constants.Sprites.PAGEDOT_OFF;
					UIEventListener.Get(_pageDots[i].gameObject).onClick += PageDotClicked;
				}
			}
		}
	}

	public void PageDotClicked(GameObject sender)
	{
		// The page index from the dot's name must match the order of the _pages array.
		_currentIndex = GetPageIndexFromObjectName(sender);
		centerOnChild.CenterOn(_pages[_currentIndex]);
	}
	
	public void EnableScreen()
	{
		// Background sprites...
		if(LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM) // Lakebottom's Game Screen
		{
			// Update Cloud Layers for Lakebottom
			SharedUIManager.ShowClouds(Constants.Sprites.Game.LAKEBOTTOM_DAY_CLOUDS_TINT);
			SharedUIManager.MoveCloudsForLakebottom();

			SharedUIManager.ShowBackground(Constants.Sprites.Game.LAKEBOTTOM_GAME_BACKGROUND);
		}
		// Sunny Smiles' Game Screen
		else
		{
			// The day sky is used only for the default skin in daytime; every other case on this
			// side gets night sprites.
			if(LevelManager.Skin == Enums.GameSkin.Default && GameManager.IsDayTime)
			{
				SharedUIManager.ShowClouds(Constants.Sprites.Game.SUNNY_SMILES_DAY_CLOUDS_TINT);
				
				SharedUIManager.ShowSky(Constants.Sprites.Game.SUNNY_SMILES_GAME_DAY_SKY);
				SharedUIManager.ShowBackground(Constants.Sprites.Game.SUNNY_SMILES_GAME_DAY_BACKGROUND);
			}
			else 
			{
				SharedUIManager.ShowClouds(Constants.Sprites.Game.SUNNY_SMILES_NIGHT_CLOUDS_TINT);
				
				SharedUIManager.ShowSky(Constants.Sprites.Game.SUNNY_SMILES_GAME_NIGHT_SKY);
				SharedUIManager.ShowBackground(Constants.Sprites.Game.SUNNY_SMILES_GAME_NIGHT_BACKGROUND);
			}
			SharedUIManager.MoveCloudsForSunnySmiles();
		}

		// Audio ...
		if(!AudioManager.IsSoundPlaying(Constants.Audio.Music.SHOP_LOOP))
			AudioManager.StopAllAndPlay(Constants.Audio.Music.SHOP_LOOP, true, 1f, 1f);

		// Screen state ...
		_panel.gameObject.SetActive(true);
	}
	
	public void DoneButtonClicked(GameObject p_sender)
	{
		// Taps are ignored while any window is fading.
		if(!UIWindow.NothingFading) return;
		
		AudioManager.PlaySound(Constants.Audio.SFX.Buttons.DEFAULT, false, 1f, 1f);
		
		_panel.gameObject.SetActive(false);
		
		// Saves before the level starts so store purchases are kept.
		GameManager.SaveGame();
		GameManager.ShowGameSavedNotification = true;

		LoadingScreenController.whatToLoad = GameManager.GameScreen;
		UIWindow.Show(GameManager.LoadingScreen);

		LevelManager.StartLevel();
	}
	
	public void StoreButtonClicked(GameObject p_sender)
	{
		if(!UIWindow.NothingFading) return;
		
		AudioManager.PlaySound(Constants.Audio.SFX.Buttons.DEFAULT, false, 1f, 1f);
		
		_panel.gameObject.SetActive(false);
		
		UIWindow.Show(GameManager.CoinStoreScreen);

		GoogleAnalytics.TrackEvent("Coins Store Screen", LevelManager.Skin.ToString(), LevelManager.DefendingCamp.ToString(), GameManager.CurrentLevel);
	}
}
