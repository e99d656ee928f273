/*
 * Pause overlay. OnEnable picks a random tip, shows the level, pauses sounds, blocks the game,
 * anchors the home button to one side of the panel according to the camp, and hides the crosshair;
 * OnDisable turns the blocker collider off and the crosshair back on. Home opens a confirmation
 * panel whose Yes button unpauses and goes through the loading screen to the main menu, while
 * Resume returns to the game screen.
 */
using UnityEngine;

public class PauseScreenController : MonoBehaviour
{
    private static PauseScreenController _instance;
    
    #region unity inspector vars
    public UILabel tipLabel;
    public GameObject helpButton;
    public GameObject homeButton;
    public GameObject resumeButton;

    public GameObject noButton;
    public GameObject yesButton;

    public GameObject pauseScreenObjects;
    public GameObject areYouSureScreenObjects;

    public UILabel levelLabel;
    #endregion

    /// <summary>
    /// Localized tips, built on the first enable and reused afterwards.
    /// </summary>
    private string[] _tipStrings;

    private UISprite _homeBtnSprite;
    private UIWidget _pauseWidget;

    private bool  _applicationQuitting;

    public static PauseScreenController Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(PauseScreenController)) as PauseScreenController;

                if (_instance == null)
                {
                    _instance = new GameObject().AddComponent<PauseScreenController>();
                    _instance.hideFlags = HideFlags.HideAndDontSave;
                }
            }

            return _instance;
        }
    }

    #region unity fuctions
    public void Awake()
    {
        _homeBtnSprite = homeButton.GetComponent<UISprite>();
        _pauseWidget = pauseScreenObjects.GetComponent<UIWidget>();

        UIEventListener.Get(helpButton).onClick += HelpButtonClicked;
        UIEventListener.Get(homeButton).onClick += HomeButtonClicked;
        UIEventListener.Get(resumeButton).onClick += ResumeButtonClicked;

        UIEventListener.Get(noButton).onClick += NoButtonClicked;
        UIEventListener.Get(yesButton).onClick += YesButtonClicked;
    }
    #endregion

    #region state functions
    public void OnEnable()
    {
        GoogleAnalytics.TrackScreen("Pause Screen");

        if (_tipStrings == null)
        {
            // Keys TIP1 to TIP6. Random.Range with int bounds excludes the upper bound, so the
            // index runs from 0 to 5.
            _tipStrings = new string[6];
            for (int i = 0; i < _tipStrings.Length; i++)
                _tipStrings[i] = Localization.Get("TIP" + (i + 1));
        }

        // "D2" pads the number to two digits; for example, 3 becomes "03".
        levelLabel.text = Localization.Get("LEVEL") + " " + GameManager.CurrentLevel1.ToString("D2");
        tipLabel.text = _tipStrings[Random.Range(0, _tipStrings.Length)];

        AudioManager.PauseAllSounds();

        SharedUIManager.ShowMedalCount();
        SharedUIManager.BlockGame();

        NGUITools.SetActive(pauseScreenObjects, true);
        NGUITools.SetActive(areYouSureScreenObjects, false);

        if (_homeBtnSprite == null)
            _homeBtnSprite = homeButton.GetComponent<UISprite>();

        if (_pauseWidget == null)
            _pauseWidget = pauseScreenObjects.GetComponent<UIWidget>();

        // For Lakebottom, the home button spans 112 units ending at the panel's right anchor (left
        // edge -112, right edge 0); otherwise it spans 0 to 112 from the panel's left anchor.
        if (LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM)
        {
            _homeBtnSprite.ResizeCollider();
            _homeBtnSprite.rightAnchor.Set(_pauseWidget.rightAnchor.relative, 0);
            _homeBtnSprite.leftAnchor.Set(_pauseWidget.rightAnchor.relative, -112);
            _homeBtnSprite.UpdateAnchors();
        }
        else
        {
            _homeBtnSprite.ResizeCollider();
            _homeBtnSprite.leftAnchor.Set(_pauseWidget.leftAnchor.relative, 0);
            _homeBtnSprite.rightAnchor.Set(_pauseWidget.leftAnchor.relative, 112);
            _homeBtnSprite.UpdateAnchors();
        }

        // The gameBlocker collider stays on while paused and is turned off again in OnDisable.
        SharedUIManager.Instance.gameBlocker.GetComponent<Collider>().enabled = true;
        NGUITools.SetActive(GameManager.Crosshair, false);
    }

    void OnApplicationQuit()
    {
        _applicationQuitting = true;   
    }

    public void OnDisable()
    {
        // Skips restoring the blocker and crosshair while the application is quitting.
        if (_applicationQuitting)
            return;

        SharedUIManager.Instance.gameBlocker.GetComponent<Collider>().enabled = false;
        NGUITools.SetActive(GameManager.Crosshair, true);
    }
    #endregion

    public void HelpButtonClicked(GameObject p_sender)
    {
        if (!UIWindow.NothingFading)
            return;

        AudioManager.PlaySound(Constants.Audio.SFX.Buttons.DEFAULT);

        // Sets every panel under the game screen to alpha 0 so the game does not show behind the
        // help screen; the analytics value is GameManager.CurrentLevel.
        UIPanel[] panels = GameManager.GameScreen.GetComponentsInChildren<UIPanel>();
        foreach (UIPanel p in panels)
        {
            p.alpha = 0;
        }

        UIWindow.Show(GameManager.HelpScreen);
        GoogleAnalytics.TrackEvent("How to Play Screen", LevelManager.Skin.ToString(), LevelManager.DefendingCamp.ToString(), GameManager.CurrentLevel);
    }

    /// <summary>
    /// Replaces the pause panel with the confirmation panel instead of leaving right away.
    /// </summary>
    public void HomeButtonClicked(GameObject p_sender)
    {
        if (!UIWindow.NothingFading)
            return;

        AudioManager.PlaySound(Constants.Audio.SFX.Buttons.DEFAULT);

        NGUITools.SetActive(pauseScreenObjects, false);
        NGUITools.SetActive(areYouSureScreenObjects, true);
    }

    /// <summary>
    /// Undoes OnEnable's block, pause and sound pause, then makes the game screen the current
    /// window again.
    /// </summary>
    public void ResumeButtonClicked(GameObject p_sender)
    {
        if (!UIWindow.NothingFading)
            return;

        AudioManager.PlaySound(Constants.Audio.SFX.Buttons.DEFAULT);

        SharedUIManager.UnblockGame();

        GameManager.UnPauseGame();

        AudioManager.ResumeAllSounds();

        UIWindow.Close();
        UIWindow.Add(GameManager.GameScreen);
    }

    public void NoButtonClicked(GameObject p_sender)
    {
        if (!UIWindow.NothingFading)
            return;

        AudioManager.PlaySound(Constants.Audio.SFX.Buttons.DEFAULT);

        NGUITools.SetActive(pauseScreenObjects, true);
        NGUITools.SetActive(areYouSureScreenObjects, false);
    }

    /// <summary>
    /// Cancels notifications and unpauses, then puts the game screen back as the current window
    /// before whatToLoad is set and the loading screen opens to return to the main menu.
    /// </summary>
    public void YesButtonClicked(GameObject p_sender)
    {
        if (!UIWindow.NothingFading)
            return;

        AudioManager.PlaySound(Constants.Audio.SFX.Buttons.DEFAULT);

        SharedUIManager.CancelNotifications();

        SharedUIManager.UnblockGame();
        GameManager.UnPauseGame();

        UIWindow.Close();
        UIWindow.Add(GameManager.GameScreen);

        LoadingScreenController.whatToLoad = GameManager.MainScreen;
        UIWindow.Show(GameManager.LoadingScreen);
    }
}
