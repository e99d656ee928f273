/*
 * Controls the coin store screen, with one shared instance reached through Instance. Awake caches
 * the panel and the back button sprite, and it wires the click handler; OnEnable relies on those
 * cached references. OnEnable anchors the back button to one side of the panel by camp and fills
 * the coin slots from the store's product list for the current skin. EnableScreen sets the
 * backdrop and music and then shows the panel. BackButtonClicked hides the panel and goes back,
 * through the loading screen if the store was opened from the main screen.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class CoinStoreScreenController : MonoBehaviour
{
    private static CoinStoreScreenController _instance;
    public static CoinStoreScreenController Instance
    {
        get
        {
            // Reuses a controller already in the scene, and creates a hidden one that is not saved
            // only when none exists.
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(CoinStoreScreenController)) as CoinStoreScreenController;
                if (_instance == null)
                {
                    _instance = new GameObject().AddComponent<CoinStoreScreenController>();
                    _instance.hideFlags = HideFlags.HideAndDontSave;
                }
            }

            return _instance;
        }
    }

    public GameObject backButton;
    public StoreCoinSlot[] coinSlots;

    private UIPanel _panel;
    private UISprite _homeBtnSprite;

    public void OnEnable()
    {
        GoogleAnalytics.TrackScreen("Coins Store Screen");

        SharedUIManager.ShowMedalCount();

        // Lakebottom pins the 112-unit-wide back button to the panel's right edge (left side at
        // -112, right side at 0), and every other camp pins it to the left edge (0 to 112).
        if(LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM)
        {
            // Each branch resizes the collider before re-anchoring.
            _homeBtnSprite.ResizeCollider();
            _homeBtnSprite.rightAnchor.Set(_panel.rightAnchor.relative, 0);
            _homeBtnSprite.leftAnchor.Set(_panel.rightAnchor.relative,  -112.0f);
            _homeBtnSprite.UpdateAnchors();
        }
        else
        {
            _homeBtnSprite.ResizeCollider();
            _homeBtnSprite.leftAnchor.Set(_panel.leftAnchor.relative, 0);
            _homeBtnSprite.rightAnchor.Set(_panel.leftAnchor.relative, 112.0f);
            _homeBtnSprite.UpdateAnchors();
        }
        
        // The DayOfTheDread skin sells from its own product list, and every other skin uses the
        // medal products.
        if(LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
        {
            SetSlotsAmount(IAPManager.dreadProducts);
        }
        else
        {
            SetSlotsAmount(IAPManager.medalProducts);
        }
    }

    public void Awake()
    {
        _panel = GetComponent<UIPanel>();
        _homeBtnSprite = backButton.GetComponent<UISprite>();

        UIEventListener.Get(backButton).onClick += BackButtonClicked;
    }
    
    public void EnableScreen()
    {
        if(LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM)
        {
            // change background to lakebottom
            SharedUIManager.ShowClouds(Constants.Sprites.Game.LAKEBOTTOM_DAY_CLOUDS_TINT, false);
            SharedUIManager.MoveCloudsForLakebottom();
            SharedUIManager.ShowBackground(Constants.Sprites.Game.LAKEBOTTOM_GAME_BACKGROUND);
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

            SharedUIManager.MoveCloudsForSunnySmiles();
        }

        // Music restarts only when the shop loop is not already playing, so returning to the store
        // does not cut the track.
        if (!AudioManager.IsSoundPlaying(Constants.Audio.Music.SHOP_LOOP))
        {
            AudioManager.StopAllAndPlay(Constants.Audio.Music.SHOP_LOOP, true);
        }

        _panel.gameObject.SetActive(true);
    }

    public void BackButtonClicked(GameObject p_sender)
    {
        // Clicks are ignored while any window is fading.
        if (!UIWindow.NothingFading) return;

        AudioManager.PlaySound(Constants.Audio.SFX.Buttons.DEFAULT);

        _panel.gameObject.SetActive(false);

        // A store opened from the main screen goes back through the loading screen, and the stored
        // origin is cleared so it cannot redirect a later visit.
        if (LoadingScreenController.lastScreenBeforeLoad == GameManager.MainScreen)
        {
            LoadingScreenController.lastScreenBeforeLoad = null;
            LoadingScreenController.whatToLoad = GameManager.MainScreen;
            UIWindow.Show(GameManager.LoadingScreen);
        }
        else
        {
            UIWindow.GoBack();
        }
    }

    /// <summary>
    /// Gives each slot the product at the same index. When there are more slots than products, the
    /// extra slots keep their old amounts. When the list is null or empty, every slot gets a
    /// built-in fallback offer instead. A null slot array leaves everything unchanged.
    /// </summary>
    private void SetSlotsAmount(List<IAPManager.ProductInfo> productsInfo)
    {
        if(coinSlots != null)
        {
            if(productsInfo != null && productsInfo.Count > 0)
            {
                for(int productIndex = 0; productIndex < coinSlots.Length; ++productIndex)
                {
                    if(productIndex < productsInfo.Count)
                    {
                        coinSlots[productIndex].SetAmount(productsInfo[productIndex]);
                    }
                }
            }
            else
            {
                for(int coinSlotIndex = 0; coinSlotIndex < coinSlots.Length; ++coinSlotIndex)
                {
                    IAPManager.ProductInfo defaultProductInfo = new IAPManager.ProductInfo();
                    // The id counts from 1, so slot 0 becomes "medalspack1", or "dreadspack1"
                    // under the DayOfTheDread skin.
                    defaultProductInfo.id = LevelManager.Skin == Enums.GameSkin.DayOfTheDread ? "dreadspack" + (coinSlotIndex + 1) : "medalspack" + (coinSlotIndex + 1);
                    defaultProductInfo.currency = "CAD";

                    // Slot index picks the fallback tier, e.g. slot 2 gets 35000 coins at "$6.99".
                    // Slot 0 and any index of 5 or more fall to the default 5000-coin tier.
                    switch(coinSlotIndex)
                    {
                        case 1:
                            defaultProductInfo.coinValue = 12000;
                            defaultProductInfo.name = "12,000";
                            defaultProductInfo.cost = "$2.79";
                            break;
                        case 2:
                            defaultProductInfo.coinValue = 35000;
                            defaultProductInfo.name = "35,000";
                            defaultProductInfo.cost = "$6.99";
                            break;
                        case 3:
                            defaultProductInfo.coinValue = 90000;
                            defaultProductInfo.name = "90,000";
                            defaultProductInfo.cost = "$13.99";
                            break;
                        case 4:
                            defaultProductInfo.coinValue = 250000;
                            defaultProductInfo.name = "250,000";
                            defaultProductInfo.cost = "$27.99";
                            break;
                        default:
                            defaultProductInfo.coinValue = 5000;
                            defaultProductInfo.name = "5,000";
                            defaultProductInfo.cost = "$1.39";
                            break;
                    }

                    coinSlots[coinSlotIndex].SetAmount(defaultProductInfo);  
                }
            }
        }
    }
}
