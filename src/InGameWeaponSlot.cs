using System.Collections;
using UnityEngine;

/// <summary>
/// One weapon button of the in-game bar: the weapon's icon and ammo; a tap on an owned weapon makes
/// it the active one. A locked weapon's slot shows nothing and takes no tap.
/// </summary>
public class InGameWeaponSlot : MonoBehaviour
{
    public UISprite icon;
    public UILabel ammoLabel;
    public UIButton button;
    public GameObject noAmmoAlert;

    private Weapon _weapon;
    private Enums.Weapon _weaponID = Enums.Weapon.NONE;
    private int _shownAmmo;

    public void Awake()
    {
        button.onClick.Add(new EventDelegate(SelectPressed));
    }

    public void OnEnable()
    {
        // Weapons bought in the store since the slots were set up show once the game screen does.
        if (_weapon != null) AssignWeapon(_weapon, _weaponID);
    }

    public void Update()
    {
        // Shots spend ammo without telling the slot, so the count is followed here.
        if (_weapon != null && _weapon.CurrentAmmo != _shownAmmo) UpdateAmmo();
    }

    #region Display

    public void AssignWeapon(Weapon p_weapon, Enums.Weapon p_id)
    {
        _weapon = p_weapon;
        _weaponID = p_id;

        button.isEnabled = _weapon.Unlocked;
        icon.enabled = _weapon.Unlocked;
        ammoLabel.enabled = _weapon.Unlocked;

        icon.spriteName = Constants.Sprites.Game.WEAPON_ICON[(int)_weaponID];
        NGUITools.SetActive(noAmmoAlert, false);

        UpdateAmmo();
    }

    public Enums.Weapon AssignedWeaponID()
    {
        return _weaponID;
    }

    public string WeaponName()
    {
        return _weapon.Name();
    }

    public void UpdateAmmo()
    {
        // int.MaxValue is the infinite-ammo marker (Weapon.HasInfiniteAmmo).
        _shownAmmo = _weapon.CurrentAmmo;
        ammoLabel.text = (_shownAmmo == int.MaxValue) ? "∞" : _shownAmmo.ToString();
    }

    /// <summary>
    /// The weapon plays its own no-ammo sound; the slot shows its alert for a second.
    /// </summary>
    public void NoAmmoAlert()
    {
        StopAllCoroutines();
        StartCoroutine(ShowAlert());
    }

    private IEnumerator ShowAlert()
    {
        NGUITools.SetActive(noAmmoAlert, true);

        yield return new WaitForSeconds(1f);

        NGUITools.SetActive(noAmmoAlert, false);
    }

    #endregion

    #region Actions

    public void SelectPressed()
    {
        if (!GameManager.GameStarted) return;

        AudioManager.PlaySound(Constants.Audio.SFX.Buttons.SELECT_WEAPON);
        WeaponManager.SwitchTo(_weaponID);
    }

    #endregion
}
