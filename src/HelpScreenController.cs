/*
 * Drives a swipeable help screen: Update calls SetPageDot every frame, which works out the visible
 * page from the scroll offset and lights its dot, while clicking an unlit dot makes PageDotClicked
 * center the scroll view on that page. OnEnable rewinds the scroll view each time the screen
 * opens. The back button restores game-screen visuals when the game screen is active, then returns
 * to the previous window.
 */
using UnityEngine;
public class HelpScreenController : MonoBehaviour 
{
	
	private static HelpScreenController _instance;
	public static HelpScreenController Instance
	{
		get
		{
			// Reuses a controller that is already in the scene; only if none exists does it build
			// a hidden, unsaved object to host one.
			if(_instance == null)
			{
				_instance = FindObjectOfType (typeof(HelpScreenController)) as HelpScreenController;
				if(_instance == null)
				{
					GameObject g = new GameObject();					
					_instance = g.AddComponent<HelpScreenController>();
					_instance.hideFlags =HideFlags.HideAndDontSave;
				}
			}
			return _instance;			
		}
	}
	
	
	public GameObject backButton;
	public UISprite[] _pageDots;
	public Transform[] _pages;
	public UIScrollView scrollView;
	public UIGrid pageGrid;
	public UICenterOnChild centerOnChild;
	public UILabel helpPageLabelThatSaysTap;
	
	/// <summary>
	/// Starts at -1, which is outside every valid page, so the first SetPageDot always repaints the
	/// dots.
	/// </summary>
	private int _currentIndex = -1;
	
	public void Awake()
	{
		UIEventListener.Get (backButton).onClick += this.BackButtonClicked;
	}
	
	int GetPageIndexFromObjectName (GameObject obj)
	{
		// Reads only the last character, so page indices run from 0 to 9; a name that does not end
		// in a digit makes Convert.ToInt32 throw FormatException.
		string last = obj.name.Substring (obj.name.Length - 1, 1);
		return System.Convert.ToInt32 (last);
	}
	
	public void PageDotClicked (GameObject sender)
	{			
		_currentIndex = GetPageIndexFromObjectName(sender);
		centerOnChild.CenterOn(_pages[_currentIndex]);
	}
	
	public void SetPageDot (int p_page = -1)
	{
		if(p_page == -1)
		{
			// Example with cellWidth 100: an offset of -230 gives 230 / 100 = 2.3, which rounds to
			// page 2. With three dots, an offset of -300 gives 3, and the clamp below lowers it to
			// 2.
			p_page = Mathf.RoundToInt(Mathf.Clamp(Mathf.Abs(pageGrid.transform.parent.localPosition.x), 0, _pageDots.Length * pageGrid.cellWidth) / pageGrid.cellWidth);
		}
		
		p_page = Mathf.Clamp(p_page, 0, _pageDots.Length - 1);
		
		if(_currentIndex != p_page)
		{
			_currentIndex = p_page;
			
			for(int i = 0; i < _pageDots.Length; ++i)
			{
				// Removing before the conditional add leaves at most one handler per dot. The lit
				// dot is left with none, so clicking the current page does nothing.
				UIEventListener.Get(_pageDots[i].gameObject).onClick -= this.PageDotClicked;
				
				if(i == _currentIndex)
				{
					_pageDots[i].spriteName = Constants.Sprites.PAGEDOT_ON;
				}
				else
				{
					_pageDots[i].spriteName = Constants.Sprites.PAGEDOT_OFF;
					UIEventListener.Get(_pageDots[i].gameObject).onClick += this.PageDotClicked;
				}
			}
		}
	}
	
	public void Update()
	{
		SetPageDot();
	}
	
	public void OnEnable()
	{
		GoogleAnalytics.TrackScreen("How to Play Screen");
		SharedUIManager.HideMedalCount();
		scrollView.ResetPosition();
		scrollView.UpdatePosition();
	}
	
	public void BackButtonClicked(GameObject p_sender)
	{
		AudioManager.PlaySound (Constants.Audio.SFX.Buttons.DEFAULT, false);
		if (GameManager.IsScreenActive (GameManager.GameScreen)) {
			UIPanel[] panels = GameManager.GameScreen.GetComponentsInChildren<UIPanel>();
			foreach(UIPanel panel in panels)
			{
				panel.alpha = 1.0f;
			}
			
			if(LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM)
			{
				SharedUIManager.ShowBackground(Constants.Sprites.Game.LAKEBOTTOM_GAME_BACKGROUND);
			}
			else
			{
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
			}
		}
		UIWindow.GoBack ();
	}
}
