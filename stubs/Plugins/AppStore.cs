// Stand-in for the platform's app store (the billing service) that IAPManager asks. There is no
// store and no network here: it lists no products and answers every purchase and every restore as
// not paid. Only a test's own call (SetApproveForTests, SetOwnedForTests; internal, visible to the
// test assembly alone) can make it approve a purchase or report a product owned. No start,
// setting, file or host command can.
using System.Collections.Generic;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Game.Tests")]

public static class AppStore
{
    private static bool _approve;
    private static readonly List<string> _owned = new List<string>();

    /// <summary>
    /// The store's catalogue: this stand-in sells nothing, so it is empty.
    /// </summary>
    public static List<IAPManager.ProductInfo> Products()
    {
        return new List<IAPManager.ProductInfo>();
    }

    /// <summary>
    /// True when the purchase of the product was paid.
    /// </summary>
    public static bool Purchase(string p_productId)
    {
        return _approve;
    }

    /// <summary>
    /// The ids of the products the player owns, as a restore reports them.
    /// </summary>
    public static List<string> RestoreOwned()
    {
        return new List<string>(_owned);
    }

    internal static void SetApproveForTests(bool p_approve)
    {
        _approve = p_approve;
    }

    internal static void SetOwnedForTests(string p_productId, bool p_owned)
    {
        _owned.Remove(p_productId);
        if (p_owned) _owned.Add(p_productId);
    }
}
