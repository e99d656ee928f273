/*
 * Modal screen that announces a new enemy. Show fills it with a copy of the enemy sprite and the
 * localized name and description, and OnEnable pauses sounds and blocks the game. Update closes it
 * after a full tap, and OnDisable clears the contents and resumes play.
 */
using UnityEngine;

public class NewEnemyScreenController : MonoBehaviour
{
    private static NewEnemyScreenController _instance;

    #region unity inspector vars
    public UILabel nameLabel;
    public UILabel descriptionLabel;
    public Transform spriteContainer;
    #endregion

    private bool _clickDown;
    private bool _clickUp;
    public UILabel labelThatSaysTap;

    /// <summary>
    /// Set by OnApplicationQuit so that OnDisable skips its teardown while the application shuts
    /// down.
    /// </summary>
    private bool _applicationQuitting;

    public static NewEnemyScreenController Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(NewEnemyScreenController)) as NewEnemyScreenController;

                if (_instance == null)
                {
                    _instance = new GameObject().AddComponent<NewEnemyScreenController>();
                    _instance.hideFlags = HideFlags.HideAndDontSave;
                }
            }

            return _instance;
        }
    }

    public void Awake()
    {
    }

    #region state functions
    public void OnEnable()
    {
        AudioManager.PauseAllSounds();
        AudioManager.PlaySound(Constants.Audio.Music.NEW_ENEMY_ALERT);

        SharedUIManager.ShowMedalCount();
        SharedUIManager.BlockGame();

        GameManager.GameStarted = false;
    }

    void OnApplicationQuit()
    {
        _applicationQuitting = true;
    }

    public void OnDisable()
    {
        if (_applicationQuitting)
            return;

        nameLabel.text = string.Empty;
        descriptionLabel.text = string.Empty;

        // Destroy takes effect at the end of the frame, so removing children while looping over
        // spriteContainer does not disturb the loop.
        foreach (Transform item in spriteContainer)
            Destroy(item.gameObject);
        
        GameManager.GameStarted = true;

        SharedUIManager.UnblockGame();
        
        GameManager.UnPauseGame();

        AudioManager.ResumeAllSounds();
    }
    #endregion

    /// <summary>
    /// A tap counts only as a press followed by a release: GetButtonDown sets _clickDown, a later
    /// GetButtonUp sets _clickUp, and a release with no earlier press is ignored. Both flags reset
    /// before closing, so the next showing needs a new tap.
    /// </summary>
    public void Update()
    {
        if (!UIWindow.NothingFading)
            return;

        if (Input.GetButtonDown("Fire1"))
            _clickDown = true;

        if (_clickDown && Input.GetButtonUp("Fire1"))
            _clickUp = true;

        if (_clickDown && _clickUp)
        {
            _clickDown = false;
            _clickUp = false;

            AudioManager.StopSound(Constants.Audio.Music.NEW_ENEMY_ALERT);

            UIWindow.Close();
            UIWindow.Add(GameManager.GameScreen);
        }
    }

    public static void Show(GameObject p_enemy, string p_name, string p_description)
    {
        // If the help screen is on top, it is closed and the game screen is restored before the
        // enemy is shown.
        if (UIWindow.current == GameManager.HelpScreen)
        {
            SharedUIManager.UnblockGame();
            UIWindow.Close();
            UIWindow.Add(GameManager.GameScreen);
        }

        // The "Ol Toothy" name gets a 0.6 scale; every other name gets 1.
        if (p_name == "Ol Toothy")
            Instance.spriteContainer.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
        else
            Instance.spriteContainer.transform.localScale = Vector3.one;
        
        GameObject spriteGo = Instantiate(p_enemy);
        spriteGo.transform.SetParentAndReset(Instance.spriteContainer);
        NGUITools.SetChildLayer(Instance.spriteContainer, Instance.spriteContainer.gameObject.layer);
        spriteGo.transform.localPosition = Vector3.zero;

        UISpriteAnimation sourceAnimation = spriteGo.GetComponent<UISpriteAnimation>();

        // Other enemies get a new UISpriteAnimation with the prefab's prefix, frame rate and loop;
        // "Ol Toothy" gets no replacement. Because Destroy is deferred, the source's fields can
        // still be read here.
        if (p_name != "Ol Toothy")
        {
            UISpriteAnimation spriteAnimation = spriteGo.AddComponent<UISpriteAnimation>();
            spriteAnimation.namePrefix = sourceAnimation.namePrefix;
            spriteAnimation.framesPerSecond = sourceAnimation.framesPerSecond;
            spriteAnimation.loop = sourceAnimation.loop;
        }

        Destroy(sourceAnimation);

        Instance.nameLabel.text = Localization.Get(p_name);
        Instance.descriptionLabel.text = Localization.Get(p_description);
    }
}
