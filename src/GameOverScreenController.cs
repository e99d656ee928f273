/*
 * Controls the game-over win screen, with one shared instance reached through Instance. On enable
 * it shows the win backdrop and objects for the defending camp, shows only the figures for the
 * current skin, and plays the win sting once. On disable it hides both camps' objects unless the
 * application is quitting, and the main button leads back to the main screen through the loading
 * screen.
 */
using UnityEngine;

public class GameOverScreenController : MonoBehaviour
{
    private static GameOverScreenController _instance;
    public static GameOverScreenController Instance
    {
        get
        {
            if (_instance == null)
            {
                // Reuses a controller already in the scene, and creates a hidden one that is not
                // saved only when none exists.
                _instance = FindObjectOfType(typeof(GameOverScreenController)) as GameOverScreenController;
                if (_instance == null)
                {
                    _instance = new GameObject().AddComponent<GameOverScreenController>();
                    _instance.hideFlags = HideFlags.HideAndDontSave;
                }
            }
            return _instance;
        }
    }

    public GameObject   mainButton;
    public GameObject   lakebottomObjects;
    public GameObject   sunnySmilesObjects;
    public GameObject[] defaultObjSkins;
    public GameObject[] dotdObjSkins;
    
    private bool _applicationQuitting;

    public void Awake()
    {
        UIEventListener.Get(mainButton).onClick += MainButtonClicked;
    }

    public void OnEnable()
    {
        GoogleAnalytics.TrackScreen("Game Completed Screen");

        if (LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM)
        {
            SharedUIManager.ShowBackground(Constants.Sprites.Game.LAKEBOTTOM_GAME_WIN_BACKGROUND);

            NGUITools.SetActive(lakebottomObjects, true);
            NGUITools.SetActive(sunnySmilesObjects, false);
        }
        else
        {
            SharedUIManager.ShowBackground(Constants.Sprites.Game.SUNNY_SMILES_GAME_WIN_BACKGROUND);

            NGUITools.SetActive(lakebottomObjects, false);
            NGUITools.SetActive(sunnySmilesObjects, true);
        }

        ShowSkin();

        AudioManager.StopAllAndPlay(Constants.Audio.Music.GAME_WIN_STING, false);
    }

    /// <summary>
    /// Every figure is hidden first and then only the current skin's set is shown, so a skin other
    /// than these two leaves all of them hidden.
    /// </summary>
    private void ShowSkin()
    {
        for(int figureIndex = 0; figureIndex < defaultObjSkins.Length; ++figureIndex)
        {
            defaultObjSkins[figureIndex].SetActive(false);
        }

        for(int figureIndex = 0; figureIndex < dotdObjSkins.Length; ++figureIndex)
        {
            dotdObjSkins[figureIndex].SetActive(false);
        }

        if(LevelManager.Skin == Enums.GameSkin.Default)
        {
            for(int figureIndex = 0; figureIndex < defaultObjSkins.Length; ++figureIndex)
            {
                defaultObjSkins[figureIndex].SetActive(true);
            }
        }
        else if(LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
        {
            for(int figureIndex = 0; figureIndex < dotdObjSkins.Length; ++figureIndex)
            {
                dotdObjSkins[figureIndex].SetActive(true);
            }
        }
    }
    
    /// <summary>
    /// Unity calls this before objects are disabled at shutdown, which lets OnDisable skip its
    /// cleanup then.
    /// </summary>
    private void OnApplicationQuit()
    {
        _applicationQuitting = true;
    } 

    public void OnDisable()
    {
        if (_applicationQuitting)
        {
            return;
        }

        NGUITools.SetActive(lakebottomObjects, false);
        NGUITools.SetActive(sunnySmilesObjects, false);
    }

    public void MainButtonClicked(GameObject p_sender)
    {
        // Clicks are ignored while any window is fading.
        if (!UIWindow.NothingFading) return;

        AudioManager.PlaySound(Constants.Audio.SFX.Buttons.DEFAULT);

        LoadingScreenController.whatToLoad = GameManager.MainScreen;
        UIWindow.Show(GameManager.LoadingScreen);
    }
}
