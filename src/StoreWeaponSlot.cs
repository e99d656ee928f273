using UnityEngine;

/// <summary>
/// One weapon card of the weapons store. It shows the weapon with the price of its next step
/// (buying it, then each upgrade) and takes that step on tap when the medals allow it.
/// </summary>
public class StoreWeaponSlot : MonoBehaviour
{
    public UISprite icon;
    public UILabel nameLabel;
    public UILabel levelLabel;
    public UILabel descriptionLabel;
    public UILabel priceLabel;
    public UIButton button;

    private Weapon _weapon;
    private Enums.Weapon _weaponID = Enums.Weapon.NONE;

    public void Awake()
    {
        button.onClick.Add(new EventDelegate(BuyPressed));
    }

    #region Display

    /// <summary>
    /// The slots are filled before the saved weapons are restored, so each shows its weapon anew.
    /// </summary>
    public void OnEnable()
    {
        if (_weapon != null) AssignWeapon(_weapon, _weaponID);
    }

    public void AssignWeapon(Weapon p_weapon, Enums.Weapon p_id)
    {
        _weapon = p_weapon;
        _weaponID = p_id;

        icon.spriteName = Constants.Sprites.Store.WEAPON_PREFIX[(int)_weaponID];
        nameLabel.text = Localization.Get(_weapon.Name());
        descriptionLabel.text = Localization.Get(_weapon.Description());

        // Levels are shown counting from 1, so BASE reads "Level 1".
        levelLabel.text = _weapon.Unlocked ? Localization.Get("LEVEL") + " " + ((int)_weapon.UpgradeLevel() + 1) : Localization.Get("LOCKED");
        priceLabel.text = IsMaxed() ? Localization.Get("MAXED") : string.Format("{0:n0}", NextCost());
    }

    private bool IsMaxed()
    {
        return _weapon.Unlocked && _weapon.UpgradeLevel() == Enums.WeaponUpgradeLevel.UPGRADE_2;
    }

    /// <summary>
    /// A locked weapon costs its BASE price; an owned one costs the price of the level above its own.
    /// </summary>
    private int NextCost()
    {
        return _weapon.Unlocked ? _weapon.Cost(_weapon.UpgradeLevel() + 1) : _weapon.Cost(Enums.WeaponUpgradeLevel.BASE);
    }

    #endregion

    #region Actions

    /// <summary>
    /// With too few medals nothing happens; the purchase is kept by the store's Done (SaveGame).
    /// </summary>
    public void BuyPressed()
    {
        if (!UIWindow.NothingFading || IsMaxed()) return;

        int l_price = NextCost();
        if (!GameManager.CanAfford(l_price)) return;

        AudioManager.PlaySound(Constants.Audio.SFX.Buttons.SHOP);
        GameManager.Purchase(l_price);

        if (_weapon.Unlocked)
        {
            _weapon.Upgrade();
        }
        else
        {
            // Unlocking the partner is what brings it into the game (GameScreenController.OnEnable).
            _weapon.Unlock();

            GoogleAnalytics.TrackEvent(GoogleAnalytics.kWeapons, LevelManager.Skin + "_" + LevelManager.DefendingCamp, GoogleAnalytics.kUnlocked + " (" + _weapon.Name() + ") at Level " + GameManager.CurrentLevel);
        }

        AssignWeapon(_weapon, _weaponID);
    }

    #endregion
}
