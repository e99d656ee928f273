using UnityEngine;

/// <summary>
/// One pack of the coin store: its amount and price; a tap asks the app store for it through
/// IAPManager.
/// </summary>
public class StoreCoinSlot : MonoBehaviour
{
    public UILabel amountLabel;
    public UILabel priceLabel;
    public UIButton button;

    private IAPManager.ProductInfo _product;

    public void Awake()
    {
        button.onClick.Add(new EventDelegate(BuyPressed));
    }

    public void SetAmount(IAPManager.ProductInfo p_product)
    {
        _product = p_product;

        amountLabel.text = _product.name;
        priceLabel.text = _product.cost;
    }

    public void BuyPressed()
    {
        if (!UIWindow.NothingFading) return;

        AudioManager.PlaySound(Constants.Audio.SFX.Buttons.SHOP);
        IAPManager.PurchaseProduct(_product);
    }
}
