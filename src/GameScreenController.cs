/*
 * Controls the in-game screen, with one shared instance reached through Instance. OnEnable resets
 * the scene for play: it shows the charge bar and camp doors, shows the partner if the camp's
 * partner weapon is unlocked, hides the powerups, tints the camp for day or night and re-selects
 * the active weapon. EnableScreen sets clouds, sky, background and camp music, and it shows the
 * game-saved notice when GameManager asks for it; OnDisable clears that request. Update keeps the
 * pause button usable only during active play and hides an idle mouse cursor.
 */
using UnityEngine;

public class GameScreenController : MonoBehaviour
{
    private static GameScreenController _instance;
    public static GameScreenController Instance
    {
        get
        {
            if (_instance == null)
            {
                // Reuses a controller already in the scene, and creates a hidden one that is not
                // saved only when none exists.
                _instance = FindObjectOfType(typeof(GameScreenController)) as GameScreenController;
                if (_instance == null)
                {
                    _instance = new GameObject().AddComponent<GameScreenController>();
                    _instance.hideFlags = HideFlags.HideAndDontSave;
                }
            }
            return _instance;
        }
    }

    public GameObject pauseButton;
    public GameObject lakebottomObjects;
    public GameObject sunnySmilesObjects;

	/// <summary>
	/// Seconds the mouse has stayed still, and the position it was last seen at.
	/// </summary>
	private float cursorTimeoutCounter;
	private Vector3 lastMousePosition = Vector3.zero;

    public void Awake()
    {
        UIEventListener.Get(pauseButton).onClick += PauseButtonClicked;
    }

    public void OnEnable()
    {
        GoogleAnalytics.TrackScreen("In Game Screen");
        GoogleAnalytics.TrackEvent("In Game Screen", LevelManager.Skin.ToString(), LevelManager.DefendingCamp.ToString(), 0);

        SharedUIManager.ShowMedalCount();

        NGUITools.SetActive(GameManager.ChargeBarContainer, true);

        // Every partner and camp door is reset first, and then the unlocked partner, if any,
        // replaces one camp's door.
        foreach (Transform partnerTransform in GameManager.PartnerTransforms)
        {
            NGUITools.SetActive(partnerTransform.gameObject, false);
        }

        foreach (Transform campDoor in GameManager.CampDoors)
        {
            NGUITools.SetActive(campDoor.gameObject, true);
        }
        
        // The partner appears only when the partner weapon for the camp being defended is
        // unlocked.
        if ((WeaponManager.IsUnlocked(Enums.Weapon.BAGGED_LUNCH_ROSEBUD_LA_FLEUR) && LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM) ||
            (WeaponManager.IsUnlocked(Enums.Weapon.TIARA_BOOMERANG_SUZI) && LevelManager.DefendingCamp == Enums.Camp.SUNNY_SMILES))
        {
            NGUITools.SetActive(GameManager.PartnerTransform.gameObject, true);
            NGUITools.SetActive(GameManager.CampDoor.gameObject, false);
            WeaponManager.PartnerReadyToFire = true;
        }

        // All six powerups start hidden each time the screen is enabled.
        GameManager.ArmandPowerup.SetActive(false);
        GameManager.HypnoTeddyPowerup.SetActive(false);
        GameManager.GretchenPowerup.SetActive(false);
        GameManager.IronbuttPowerup.SetActive(false);
        GameManager.SlimeyPowerup.SetActive(false);
        GameManager.SquirtPowerup.SetActive(false);

        Enums.Weapon currentWeaponType = WeaponManager.ActiveWeaponType;

        if (LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM)
        {
            // if we're playing the light color, use those tints for our quagmire figures
            // note that the colors will remain the same for day of the dread battlegrounds
            if (LevelManager.Skin == Enums.GameSkin.Default && GameManager.IsDayTime)
            {
                GameManager.CampFlagPoleSprite.color = Constants.Sprites.Game.LAKEBOTTOM_DAY_TINT;
                GameManager.CampDoorSprite.color = Constants.Sprites.Game.LAKEBOTTOM_DAY_TINT;
                GameManager.CampCabinSprite.color = Constants.Sprites.Game.LAKEBOTTOM_DAY_TINT;
            }
            else
            {
                GameManager.CampFlagPoleSprite.color = Constants.Sprites.Game.LAKEBOTTOM_NIGHT_TINT;
                GameManager.CampDoorSprite.color = Constants.Sprites.Game.LAKEBOTTOM_NIGHT_TINT;
                GameManager.CampCabinSprite.color = Constants.Sprites.Game.LAKEBOTTOM_NIGHT_TINT;
            }

            NGUITools.SetActive(lakebottomObjects, true);
            NGUITools.SetActive(sunnySmilesObjects, false);

            // The temporary weapon always differs from the saved one, e.g. a saved Marshmallow
            // Slingshot switches to the Lakebottom soaker, so the final SwitchTo back is always a
            // change of weapon.
            if(currentWeaponType == Enums.Weapon.MARSHMALLOW_SLINGSHOT)
            {
                WeaponManager.SwitchTo(Enums.Weapon.LB_WATER_SOAKER);
            }
            else
            {
                WeaponManager.SwitchTo(Enums.Weapon.MARSHMALLOW_SLINGSHOT);
            }
        }
        else
        {
            // if we're playing the light color, use those tints for our quagmire figures
            // note that the colors will remain the same for day of the dread battlegrounds
            if (LevelManager.Skin == Enums.GameSkin.Default && GameManager.IsDayTime)
            {
                GameManager.CampFlagPoleSprite.color = Constants.Sprites.Game.SUNNY_SMILES_DAY_TINT;
                GameManager.CampDoorSprite.color = Constants.Sprites.Game.SUNNY_SMILES_DAY_TINT;
                GameManager.CampCabinSprite.color = Constants.Sprites.Game.SUNNY_SMILES_DAY_TINT;
            }
            else
            {
                GameManager.CampFlagPoleSprite.color = Constants.Sprites.Game.SUNNY_SMILES_NIGHT_TINT;
                GameManager.CampDoorSprite.color =  Constants.Sprites.Game.SUNNY_SMILES_NIGHT_TINT;
                GameManager.CampCabinSprite.color = Constants.Sprites.Game.SUNNY_SMILES_NIGHT_TINT;
            }

            SharedUIManager.MoveCloudsForSunnySmiles();

            NGUITools.SetActive(lakebottomObjects, false);
            NGUITools.SetActive(sunnySmilesObjects, true);
            
            if(currentWeaponType == Enums.Weapon.GREEN_GOO_SLINGSHOT)
            {
                WeaponManager.SwitchTo(Enums.Weapon.SS_WATER_SOAKER);
            }
            else
            {
                WeaponManager.SwitchTo(Enums.Weapon.GREEN_GOO_SLINGSHOT);
            }
        }

        WeaponManager.SwitchTo(currentWeaponType);
    }

    public void OnDisable()
    {
        // Clearing the flag here means the saved notice is shown only by the next EnableScreen
        // after it is set.
        GameManager.ShowGameSavedNotification = false;
    }

    public void EnableScreen()
    {
        if (LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM)
        {
            // change background to lakebottom
            // if it is day of the dread, hide the tint of the clouds
            if(LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
            {
                // Under the DayOfTheDread skin, white leaves the Lakebottom clouds untinted.
                SharedUIManager.ShowClouds(Color.white, false);
            }
            else
            {
                SharedUIManager.ShowClouds(Constants.Sprites.Game.LAKEBOTTOM_DAY_CLOUDS_TINT, false);
            }
            SharedUIManager.MoveCloudsForLakebottom();
            SharedUIManager.ShowBackground(Constants.Sprites.Game.LAKEBOTTOM_GAME_BACKGROUND);

            // The camp loop restarts only when it is not already playing, so re-entering the
            // screen keeps the music going.
            if (!AudioManager.IsSoundPlaying(Constants.Audio.Music.LAKEBOTTOM_LOOP))
            {
                AudioManager.StopAllAndPlay(Constants.Audio.Music.LAKEBOTTOM_LOOP, true);
            }
        }
        else
        {
            if(LevelManager.Skin == Enums.GameSkin.Default && GameManager.IsDayTime)
            {
                SharedUIManager.ShowClouds(Constants.Sprites.Game.SUNNY_SMILES_DAY_CLOUDS_TINT, false);
                SharedUIManager.ShowSky(Constants.Sprites.Game.SUNNY_SMILES_GAME_DAY_SKY);
                SharedUIManager.ShowBackground(Constants.Sprites.Game.SUNNY_SMILES_GAME_DAY_BACKGROUND);
            }
            else
            {
                SharedUIManager.ShowClouds(Constants.Sprites.Game.SUNNY_SMILES_NIGHT_CLOUDS_TINT, false);
                SharedUIManager.ShowSky(Constants.Sprites.Game.SUNNY_SMILES_GAME_NIGHT_SKY);
                SharedUIManager.ShowBackground(Constants.Sprites.Game.SUNNY_SMILES_GAME_NIGHT_BACKGROUND);
            }

            if (!AudioManager.IsSoundPlaying(Constants.Audio.Music.SUNNY_SMILES_LOOP))
            {
                AudioManager.StopAllAndPlay(Constants.Audio.Music.SUNNY_SMILES_LOOP, true);
            }
        }

        if (GameManager.ShowGameSavedNotification)
        {
            SharedUIManager.ShowGameSavedNotification();
        }
    }

    public void Update()
    {
        // The pause button's collider, and so its clicks, work only after the game starts, while
        // no window fades and while not already paused.
        pauseButton.GetComponent<Collider>().enabled = GameManager.GameStarted && UIWindow.NothingFading && !GameManager.IsPaused;
        
		// The cursor hides once the mouse has stayed still for half a second of frame time, and
		// any movement shows it again and restarts the count.
		if (lastMousePosition == Input.mousePosition) 
		{
			cursorTimeoutCounter += Time.deltaTime;
		
			if (cursorTimeoutCounter >= .5f) 
			{
				Cursor.visible = false;
			}
		}
		else 
		{
			lastMousePosition = Input.mousePosition;
            Cursor.visible = true;
			cursorTimeoutCounter = 0;
		}
    }

    public void PauseButtonClicked(GameObject p_sender)
    {
        // Pausing is blocked while the new-enemy screen is showing.
        if (NGUITools.GetActive(GameManager.NewEnemyScreen.gameObject))
        {
            return;
        }

        AudioManager.PlaySound(Constants.Audio.SFX.Buttons.DEFAULT);

        GameManager.PauseGame();
        UIWindow.Overlay(GameManager.PauseScreen);

        GoogleAnalytics.TrackEvent("Pause Screen", LevelManager.Skin.ToString(), LevelManager.DefendingCamp.ToString(), GameManager.CurrentLevel);
    }
}
