using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

/// <summary>
/// The game's side of in-app purchases. It asks the app store for the medal and dread packs and
/// for the Day of the Dread episode, and gives what a paid purchase or a restore brings.
/// </summary>
public static class IAPManager
{
    private const string kMedalsPack = "medalspack";
    private const string kDreadsPack = "dreadspack";

    public enum ProductID
    {
        dayofthedread
    }

    public class ProductInfo
    {
        public string id;
        public string name;
        public string cost;
        public string currency;
        public int coinValue;
    }

    /// <summary>
    /// Raised after every purchase or restore: true when the store answered paid.
    /// </summary>
    public static event Action<bool> OnPurchaseCompleted;

    #region Products

    public static List<ProductInfo> medalProducts
    {
        get
        {
            return AppStore.Products().FindAll(delegate(ProductInfo p_product) { return p_product.id.StartsWith(kMedalsPack); });
        }
    }

    public static List<ProductInfo> dreadProducts
    {
        get
        {
            return AppStore.Products().FindAll(delegate(ProductInfo p_product) { return p_product.id.StartsWith(kDreadsPack); });
        }
    }

    #endregion

    #region Purchases

    public static void PurchaseProduct(ProductID p_product)
    {
        bool l_paid = AppStore.Purchase(p_product.ToString());
        if (l_paid) UnlockEpisode();

        PurchaseCompleted(l_paid);
    }

    /// <summary>
    /// A dread pack is Day of the Dread's medals, a medal pack Default's; the coin store lists the
    /// packs of the skin being played, so SaveCoinOnly saves the balance that was credited.
    /// </summary>
    public static void PurchaseProduct(ProductInfo p_product)
    {
        bool l_paid = AppStore.Purchase(p_product.id);
        if (l_paid)
        {
            GameManager.AddMedals(p_product.coinValue, p_product.id.StartsWith(kDreadsPack) ? Enums.GameSkin.DayOfTheDread : Enums.GameSkin.Default);
            GameManager.SaveCoinOnly();

            // The price text (e.g. "$1.39") gives the revenue.
            double l_revenue;
            double.TryParse(Regex.Replace(p_product.cost, "[^0-9.]", ""), NumberStyles.Float, CultureInfo.InvariantCulture, out l_revenue);
            GoogleAnalytics.TrackTransaction(p_product.id, GoogleAnalytics.kCoinsStoreScreen, l_revenue, 0, 0, p_product.currency);
        }

        PurchaseCompleted(l_paid);
    }

    /// <summary>
    /// Only the episode can be restored; packs are used up when bought.
    /// </summary>
    public static void RestorePurchases()
    {
        bool l_owned = AppStore.RestoreOwned().Contains(ProductID.dayofthedread.ToString());
        if (l_owned) UnlockEpisode();

        PurchaseCompleted(l_owned);
    }

    private static void UnlockEpisode()
    {
        GameManager.UnlockedDotd();
        GameManager.SaveGameSkin();
    }

    private static void PurchaseCompleted(bool p_success)
    {
        if (OnPurchaseCompleted != null) OnPurchaseCompleted(p_success);
    }

    #endregion
}
