/*
 * Runs the title menu. Button handlers wired in Awake switch between three panels (main buttons,
 * camp select, overwrite confirmation) and hand off to LevelManager, UIWindow or IAPManager.
 * OnEnable resets the panels, starts one blink coroutine per eye object, then calls ShowCharacters
 * and ShowLogo to lay out the menu for the current LevelManager.Skin and the Day of the Dread
 * unlock state. OnDisable undoes the purchase subscription, the character tweens and the
 * coroutines. The chosen camp is carried in _selectedCamp from the camp-select button to the Yes
 * button, and ShowCampButton re-reads the save data each time it is asked.
 */
using System.Collections;
using UnityEngine;

public class MainScreenController : MonoBehaviour
{
    private static MainScreenController _instance;

    #region unity inspector vars
    public GameObject mainScreenObjects;

    public GameObject mainButtonsContainer;
    public GameObject lakebottomButton;
    public GameObject newGameButton;
    public GameObject sunnySmilesButton;
    public GameObject storeButton;
    public GameObject[] newEpisodeButtons;
    public GameObject getNowButton;
    public GameObject restoreButton;

    public GameObject audioButton;
    public SpriteSkinChanged audioButtonSprite;
    public GameObject helpButton;

    public GameObject campSelectScreenObjects;
    public GameObject backButton;
    public GameObject campSelectLakebottomButton;
    public GameObject campSelectSunnySmilesButton;

    public GameObject overwriteScreenObjects;
    public GameObject noButton;
    public GameObject yesButton;

    public GameObject plateMenu;
    public GameObject getGameMenu;

    public GameObject logoGame;
    public GameObject[] logosDread;

    public GameObject[] blinkEyes;

    public UISpriteAnimation[] blinkSpriteEyes;

    public TweenPosition[] defaultCharacters;
    public TweenPosition[] dotdCharacters;
    #endregion

    /// <summary>
    /// Camp waiting for overwrite confirmation. It holds COUNT until a camp-select handler sets it.
    /// </summary>
    private Enums.Camp _selectedCamp = Enums.Camp.COUNT;

    /// <summary>
    /// Finds the controller already in the scene on first access and caches it; if there is none, a
    /// bare hidden GameObject is created and given a new component.
    /// </summary>
    public static MainScreenController Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(MainScreenController)) as MainScreenController;

                if (_instance == null)
                {
                    _instance = new GameObject().AddComponent<MainScreenController>();
                    _instance.hideFlags = HideFlags.HideAndDontSave;
                }
            }

            return _instance;
        }
    }
    
    /// <summary>
    /// Keeps the eye object hidden except for a 0.1 second flash after each random wait of 5 to 10
    /// seconds; the loop only ends when OnDisable calls StopAllCoroutines.
    /// </summary>
    IEnumerator Blink(GameObject p_eyes)
    {
        NGUITools.SetActive(p_eyes, false);

        while (true)
        {
            yield return new WaitForSeconds(NGUITools.RandomRange(5, 10));

            NGUITools.SetActive(p_eyes, true);

            yield return new WaitForSeconds(0.1f);

            NGUITools.SetActive(p_eyes, false);
        }
    }

    /// <summary>
    /// Same timing as Blink, but toggles the animation component instead of the object, and rewinds
    /// it after each blink so every blink plays from its first frame.
    /// </summary>
    IEnumerator BlinkWithSprite(UISpriteAnimation p_eyes)
    {
        p_eyes.enabled = false;
        p_eyes.ResetToBeginning();

        while (true)
        {
            yield return new WaitForSeconds(NGUITools.RandomRange(5, 10));

            p_eyes.enabled = true;

            yield return new WaitForSeconds(0.1f);

            p_eyes.enabled = false;
            p_eyes.ResetToBeginning();
        }
    }

    /// <summary>
    /// Handlers are attached here rather than in OnEnable because Awake runs once, so enabling the
    /// screen again never stacks duplicate onClick delegates.
    /// </summary>
    public void Awake()
    {
        UIEventListener.Get(lakebottomButton).onClick += LakebottomButtonClicked;
        UIEventListener.Get(newGameButton).onClick += NewGameButtonClicked;
        UIEventListener.Get(sunnySmilesButton).onClick += SunnySmilesButtonClicked;
        UIEventListener.Get(audioButton).onClick += AudioButtonClicked;
        UIEventListener.Get(helpButton).onClick += HelpButtonClicked;
        UIEventListener.Get(storeButton).onClick += StoreButtonClicked;
        // Every episode button shares one handler, which does not look at which button sent the
        // click.
        for (int i = 0; i < newEpisodeButtons.Length; i++)
            UIEventListener.Get(newEpisodeButtons[i]).onClick += NewEpisodeButtonClicked;
        UIEventListener.Get(getNowButton).onClick += GetNowButtonClicked;
        UIEventListener.Get(restoreButton).onClick += RestoreButtonClicked;

        // Starts with the extra panels and purchase controls hidden; ShowLogo later decides
        // whether restoreButton and getGameMenu come back.
        NGUITools.SetActive(campSelectScreenObjects, false);
        NGUITools.SetActive(overwriteScreenObjects, false);
        NGUITools.SetActive(plateMenu, false);
        NGUITools.SetActive(restoreButton, false);
        NGUITools.SetActive(getGameMenu, false);

        for (int i = 0; i < logosDread.Length; i++)
            NGUITools.SetActive(logosDread[i], false);
        // Full-size logo to start; ShowLogo shrinks it to 0.8 under the Day of the Dread skin.
        logoGame.transform.localScale = Vector3.one;

        UIEventListener.Get(backButton).onClick += BackButtonClicked;
        UIEventListener.Get(campSelectLakebottomButton).onClick += CampSelectLakebottomButtonClicked;
        UIEventListener.Get(campSelectSunnySmilesButton).onClick += CampSelectSunnySmilesButtonClicked;
        UIEventListener.Get(noButton).onClick += NoButtonClicked;
        UIEventListener.Get(yesButton).onClick += YesButtonClicked;
    }

    /// <summary>
    /// Restores the shared background and white clouds. The menu loop restarts only when it is not
    /// already playing, so returning from another screen does not cut the music.
    /// </summary>
    public void EnableScreen()
    {
        SharedUIManager.ShowMainBackground();
        SharedUIManager.ShowClouds(Color.white);

        if (!AudioManager.IsSoundPlaying(Constants.Audio.Music.MENUS_LOOP))
            AudioManager.StopAllAndPlay(Constants.Audio.Music.MENUS_LOOP, true);
    }

    /// <summary>
    /// Tweens in the character set for the current skin and tweens out the other set.
    /// </summary>
    void ShowCharacters()
    {
        if (LevelManager.Skin == Enums.GameSkin.Default)
            ShowHideCharacter(defaultCharacters, dotdCharacters);
        else
            ShowHideCharacter(dotdCharacters, defaultCharacters);
    }

    /// <summary>
    /// The reverse of ShowCharacters: brings in the set of the skin that is not current, for
    /// example the default characters while the skin is DayOfTheDread.
    /// </summary>
    void HideCharacters()
    {
        if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
            ShowHideCharacter(defaultCharacters, dotdCharacters);
        else
            ShowHideCharacter(dotdCharacters, defaultCharacters);
    }

    /// <summary>
    /// Hides first, then shows. Callbacks are cleared on both sides so that a pending deactivate
    /// callback from an earlier hide cannot switch off a character that is now being shown.
    /// </summary>
    void ShowHideCharacter(TweenPosition[] toShow, TweenPosition[] toHide)
    {
        for (int i = 0; i < toHide.Length; i++)
        {
            TweenPosition t = toHide[i];
            // A tweenFactor above zero means the character has moved from its start, so it slides
            // back with no delay and is deactivated when the reverse play finishes; at zero it is
            // simply deactivated.
            if (t.tweenFactor > 0)
            {
                t.delay = 0;

                t.onFinished.Clear();
                t.SetOnFinished(delegate { t.gameObject.SetActive(false); });
                t.PlayReverse();
            }
            else
            {
                t.onFinished.Clear();
                t.gameObject.SetActive(false);
            }
        }

        for (int i = 0; i < toShow.Length; i++)
        {
            TweenPosition t = toShow[i];
            t.gameObject.SetActive(true);

            t.onFinished.Clear();
            // The half-second delay lets the outgoing set start leaving before this set enters.
            t.delay = 0.5f;
            t.PlayForward();
        }
    }

    #region state functions
    public void OnEnable()
    {
        // Paired with the unsubscribe in OnDisable so that a disabled menu does not react to
        // purchases.
        IAPManager.OnPurchaseCompleted += PurchaseCompleted;

        GoogleAnalytics.TrackScreen("Main Screen");

        SharedUIManager.HideMedalCount();
        SharedUIManager.ShowClouds(Constants.Sprites.Game.MENU_CLOUDS_TINT);
        SharedUIManager.MoveCloudsForMenu();

        NGUITools.SetActive(mainScreenObjects, true);
        NGUITools.SetActive(campSelectScreenObjects, false);
        NGUITools.SetActive(overwriteScreenObjects, false);
        NGUITools.SetActive(plateMenu, false);

        // Sets the icon from the current mute state so the button matches after a return from
        // other screens; both the plain sprite name and the "_dotd" name are passed.
        if (AudioManager.isMuted)
            audioButtonSprite.UpdateSkin(Constants.Sprites.SOUND_OFF, Constants.Sprites.SOUND_OFF + "_dotd");
        else
            audioButtonSprite.UpdateSkin(Constants.Sprites.SOUND_ON, Constants.Sprites.SOUND_ON + "_dotd");

        // Coroutines start on every enable, and StopAllCoroutines in OnDisable keeps them from
        // piling up.
        foreach (var item in blinkEyes)
            StartCoroutine(Blink(item));

        foreach (var item in blinkSpriteEyes)
            StartCoroutine(BlinkWithSprite(item));

        GameManager.ShowGameSavedNotification = false;

        ShowCharacters();
        ShowLogo();
    }

    /// <summary>
    /// True when a save exists for camp under the current skin: the level stored under
    /// PLAYER_DATA_PREFIX + camp name + skin save key + PLAYER_LEVEL_SUFFIX is above zero.
    /// </summary>
    bool ShowCampButton(Enums.Camp camp)
    {
        string key = Constants.SaveLoad.PLAYER_DATA_PREFIX + camp.ToString() + Constants.GetSkinSaveKey(LevelManager.Skin) + Constants.SaveLoad.PLAYER_LEVEL_SUFFIX;

        bool show = false;

        int saveValue = ZPlayerPrefs.GetInt(key, 0, true);
        // When ZPlayerPrefs gives zero but plain PlayerPrefs holds the key, the plain value
        // decides, and a positive value is copied into ZPlayerPrefs so later calls find it there.
        // Example: ZPlayerPrefs 0 and PlayerPrefs 4 writes 4 and returns true; PlayerPrefs 0
        // writes nothing and returns false.
        if (saveValue == 0 && PlayerPrefs.HasKey(key))
        {
            int playerPrefValue = PlayerPrefs.GetInt(key, 0);

            if (playerPrefValue > 0)
                ZPlayerPrefs.SetInt(key, playerPrefValue);

            show = playerPrefValue > 0;
        }
        else
        {
            show = saveValue > 0;
        }

        return show;
    }

    /// <summary>
    /// Rewinds and deactivates every character that is still active, so the next OnEnable tweens
    /// them in from their start positions.
    /// </summary>
    public void OnDisable()
    {
        IAPManager.OnPurchaseCompleted -= PurchaseCompleted;

        for (int i = 0; i < defaultCharacters.Length; i++)
        {
            if (defaultCharacters[i].gameObject.activeSelf)
            {
                defaultCharacters[i].ResetToBeginning();
                defaultCharacters[i].onFinished.Clear();

                defaultCharacters[i].gameObject.SetActive(false);
            }
        }

        for (int i = 0; i < dotdCharacters.Length; i++)
        {
            if (dotdCharacters[i].gameObject.activeSelf)
            {
                dotdCharacters[i].ResetToBeginning();
                dotdCharacters[i].onFinished.Clear();

                dotdCharacters[i].gameObject.SetActive(false);
            }
        }

        // Ends the Blink and BlinkWithSprite loops started in OnEnable.
        StopAllCoroutines();
    }
    #endregion

    public void RestoreButtonClicked(GameObject p_sender)
    {
        AudioManager.PlaySound(Constants.Audio.SFX.Buttons.DEFAULT);
        IAPManager.RestorePurchases();
    }

    /// <summary>
    /// Continues the Lakebottom game with the flag false; every new-game path passes true. The
    /// analytics label is built after the call and reads LevelManager.DefendingCamp at that point.
    /// </summary>
    public void LakebottomButtonClicked(GameObject p_sender)
    {
        AudioManager.PlaySound(Constants.Audio.SFX.Buttons.DEFAULT);

        LevelManager.PlayAsCampLakebottom(false);
        SharedUIManager.HideClouds();

        GoogleAnalytics.TrackEvent("Main Screen", LevelManager.Skin.ToString(), "Play " + LevelManager.DefendingCamp.ToString(), 0);
    }

    /// <summary>
    /// Opens the camp-select panel over the plate menu after LevelManager.ChooseCamp;
    /// BackButtonClicked reverses these three toggles.
    /// </summary>
    public void NewGameButtonClicked(GameObject p_sender)
    {
        AudioManager.PlaySound(Constants.Audio.SFX.Buttons.DEFAULT);

        LevelManager.ChooseCamp();

        NGUITools.SetActive(mainScreenObjects, false);
        NGUITools.SetActive(campSelectScreenObjects, true);
        NGUITools.SetActive(plateMenu, true);
    }

    /// <summary>
    /// Sunny Smiles counterpart of LakebottomButtonClicked, with the same false flag.
    /// </summary>
    public void SunnySmilesButtonClicked(GameObject p_sender)
    {
        AudioManager.PlaySound(Constants.Audio.SFX.Buttons.DEFAULT);

        LevelManager.PlayAsCampSunnySmiles(false);
        SharedUIManager.HideClouds();

        GoogleAnalytics.TrackEvent("Main Screen", LevelManager.Skin.ToString(), "Play " + LevelManager.DefendingCamp.ToString(), 0);
    }

    /// <summary>
    /// Flips the mute state and swaps the icon to match the new state.
    /// </summary>
    public void AudioButtonClicked(GameObject p_sender)
    {
        AudioManager.PlaySound(Constants.Audio.SFX.Buttons.DEFAULT);

        if (AudioManager.isMuted)
        {
            AudioManager.UnMute();
            audioButtonSprite.UpdateSkin(Constants.Sprites.SOUND_ON, Constants.Sprites.SOUND_ON + "_dotd");
        }
        else
        {
            AudioManager.Mute();
            audioButtonSprite.UpdateSkin(Constants.Sprites.SOUND_OFF, Constants.Sprites.SOUND_OFF + "_dotd");
        }
    }

    /// <summary>
    /// Clicks are ignored while any window is fading. The return screen and the target are both set
    /// on LoadingScreenController before the loading screen is shown.
    /// </summary>
    public void StoreButtonClicked(GameObject p_sender)
    {
        if (!UIWindow.NothingFading)
            return;

        AudioManager.PlaySound(Constants.Audio.SFX.Buttons.DEFAULT);

        LoadingScreenController.lastScreenBeforeLoad = GameManager.MainScreen;
        LoadingScreenController.whatToLoad = GameManager.CoinStoreScreen;
        UIWindow.Show(GameManager.LoadingScreen);

        GoogleAnalytics.TrackEvent("Coins Store Screen", LevelManager.Skin.ToString(), "Main Menu", 0);
    }

    /// <summary>
    /// Strips the menu down to the background and hides the characters. The callback given to
    /// SwitchMainBackground rebuilds the menu through ShowLogo for whatever LevelManager.Skin is at
    /// that time, then brings back white clouds and the menu loop.
    /// </summary>
    public void NewEpisodeButtonClicked(GameObject p_sender)
    {
        if (!UIWindow.NothingFading)
            return;

        AudioManager.PlaySound(Constants.Audio.SFX.Buttons.DEFAULT);

        NGUITools.SetActive(audioButton, false);
        NGUITools.SetActive(helpButton, false);
        NGUITools.SetActive(restoreButton, false);
        NGUITools.SetActive(getGameMenu, false);
        NGUITools.SetActive(mainButtonsContainer, false);

        for (int i = 0; i < logosDread.Length; i++)
            NGUITools.SetActive(logosDread[i], false);
        NGUITools.SetActive(logoGame, false);

        HideCharacters();
        SharedUIManager.HideClouds();
        SharedUIManager.SwitchMainBackground(delegate {
            ShowLogo();
            SharedUIManager.ShowClouds(Color.white);

            if (!AudioManager.IsSoundPlaying(Constants.Audio.Music.MENUS_LOOP))
                AudioManager.StopAllAndPlay(Constants.Audio.Music.MENUS_LOOP, true);
        });
    }

    /// <summary>
    /// Lays out the menu for the current skin. Under DayOfTheDread without the unlock,
    /// restoreButton and getGameMenu are shown and the main buttons, audio and help buttons are
    /// hidden; once unlocked, the reverse. The default skin always shows the main buttons. Finally
    /// it saves the skin and shows each camp's continue button only if ShowCampButton finds a save
    /// for that camp.
    /// </summary>
    void ShowLogo()
    {
        NGUITools.SetActive(logoGame, true);

        if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
        {
            if (!GameManager.Instance.IsUnlockedDotd)
            {
                NGUITools.SetActive(restoreButton, true);
                NGUITools.SetActive(getGameMenu, true);
                NGUITools.SetActive(audioButton, false);
                NGUITools.SetActive(helpButton, false);
                NGUITools.SetActive(mainButtonsContainer, false);
            }
            else
            {
                NGUITools.SetActive(restoreButton, false);
                NGUITools.SetActive(getGameMenu, false);
                NGUITools.SetActive(audioButton, true);
                NGUITools.SetActive(helpButton, true);
                NGUITools.SetActive(mainButtonsContainer, true);
            }

            for (int i = 0; i < logosDread.Length; i++)
                NGUITools.SetActive(logosDread[i], true);

            // DayOfTheDread puts the logo at the origin at 0.8 scale; the default branch below
            // places it 50 units lower at full scale.
            logoGame.transform.localPosition = Vector3.zero;
            logoGame.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        }
        else
        {
            NGUITools.SetActive(mainButtonsContainer, true);
            NGUITools.SetActive(audioButton, true);
            NGUITools.SetActive(helpButton, true);
            NGUITools.SetActive(restoreButton, false);
            NGUITools.SetActive(getGameMenu, false);

            for (int i = 0; i < logosDread.Length; i++)
                NGUITools.SetActive(logosDread[i], false);

            logoGame.transform.localPosition = new Vector3(0, -50, 0);
            logoGame.transform.localScale = Vector2.one;
        }

        GameManager.SaveGameSkin();

        NGUITools.SetActive(lakebottomButton, ShowCampButton(Enums.Camp.LAKEBOTTOM));
        NGUITools.SetActive(sunnySmilesButton, ShowCampButton(Enums.Camp.SUNNY_SMILES));
    }

    /// <summary>
    /// Starts the Day of the Dread purchase; the menu changes only when PurchaseCompleted reports
    /// success.
    /// </summary>
    public void GetNowButtonClicked(GameObject p_sender)
    {
        if (!UIWindow.NothingFading)
            return;

        AudioManager.PlaySound(Constants.Audio.SFX.Buttons.DEFAULT);
        IAPManager.PurchaseProduct(IAPManager.ProductID.dayofthedread);
    }

    /// <summary>
    /// On success, swaps the purchase controls for the main buttons; a failed purchase leaves the
    /// menu unchanged.
    /// </summary>
    void PurchaseCompleted(bool success)
    {
        if (success)
        {
            NGUITools.SetActive(restoreButton, false);
            NGUITools.SetActive(getGameMenu, false);
            NGUITools.SetActive(mainButtonsContainer, true);
        }
    }

    /// <summary>
    /// Ignored during fades; opens the help screen and logs it with the skin as the category.
    /// </summary>
    public void HelpButtonClicked(GameObject p_sender)
    {
        if (!UIWindow.NothingFading)
            return;

        AudioManager.PlaySound(Constants.Audio.SFX.Buttons.DEFAULT);
        UIWindow.Show(GameManager.HelpScreen);

        GoogleAnalytics.TrackEvent("How to Play Screen", LevelManager.Skin.ToString(), "Main Menu", 0);
    }

    /// <summary>
    /// Returns from camp select to the main panel by undoing the toggles made in
    /// NewGameButtonClicked.
    /// </summary>
    public void BackButtonClicked(GameObject p_sender)
    {
        AudioManager.PlaySound(Constants.Audio.SFX.Buttons.DEFAULT);

        NGUITools.SetActive(campSelectScreenObjects, false);
        NGUITools.SetActive(plateMenu, false);
        NGUITools.SetActive(mainScreenObjects, true);
    }

    /// <summary>
    /// If a Lakebottom save exists for this skin, remembers the camp and asks for overwrite
    /// confirmation; otherwise starts the new game at once.
    /// </summary>
    public void CampSelectLakebottomButtonClicked(GameObject p_sender)
    {
        AudioManager.PlaySound(Constants.Audio.SFX.Buttons.DEFAULT);

        if (ShowCampButton(Enums.Camp.LAKEBOTTOM))
        {
            _selectedCamp = Enums.Camp.LAKEBOTTOM;
            NGUITools.SetActive(campSelectScreenObjects, false);
            NGUITools.SetActive(overwriteScreenObjects, true);
        }
        else
        {
            LevelManager.PlayAsCampLakebottom(true);
            SharedUIManager.HideClouds();

            GoogleAnalytics.TrackEvent("Main Screen", LevelManager.Skin.ToString(), "New Game " + LevelManager.DefendingCamp.ToString(), 0);
        }
    }

    /// <summary>
    /// Sunny Smiles version of the Lakebottom handler above.
    /// </summary>
    public void CampSelectSunnySmilesButtonClicked(GameObject p_sender)
    {
        AudioManager.PlaySound(Constants.Audio.SFX.Buttons.DEFAULT);

        if (ShowCampButton(Enums.Camp.SUNNY_SMILES))
        {
            _selectedCamp = Enums.Camp.SUNNY_SMILES;
            NGUITools.SetActive(campSelectScreenObjects, false);
            NGUITools.SetActive(overwriteScreenObjects, true);
        }
        else
        {
            LevelManager.PlayAsCampSunnySmiles(true);
            SharedUIManager.HideClouds();

            GoogleAnalytics.TrackEvent("Main Screen", LevelManager.Skin.ToString(), "New Game " + LevelManager.DefendingCamp.ToString(), 0);
        }
    }

    /// <summary>
    /// Goes back to camp select. _selectedCamp keeps its value until the next camp button replaces
    /// it.
    /// </summary>
    public void NoButtonClicked(GameObject p_sender)
    {
        AudioManager.PlaySound(Constants.Audio.SFX.Buttons.DEFAULT);

        NGUITools.SetActive(overwriteScreenObjects, false);
        NGUITools.SetActive(campSelectScreenObjects, true);
    }

    public void YesButtonClicked(GameObject p_sender)
    {
        AudioManager.PlaySound(Constants.Audio.SFX.Buttons.DEFAULT);

        SharedUIManager.HideClouds();

        // Any value other than LAKEBOTTOM, including the initial COUNT, starts Sunny Smiles; in
        // this class the confirmation panel only opens after a camp-select handler has set the
        // field.
        if (_selectedCamp == Enums.Camp.LAKEBOTTOM)
            LevelManager.PlayAsCampLakebottom(true);
        else
            LevelManager.PlayAsCampSunnySmiles(true);

        GoogleAnalytics.TrackEvent("Main Screen", LevelManager.Skin.ToString(), "New Game " + LevelManager.DefendingCamp.ToString(), 0);
    }
}
