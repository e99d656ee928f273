/*
 * A pickup that, when collected, flies to its weapon's UI slot, logs an analytics event, and on
 * arrival adds a fixed amount of ammo of its weapon type and plays a sound.
 */
using UnityEngine;

public class Ammo : Drop
{
    #region Properties

    Enums.Weapon _ammoType = Enums.Weapon.COUNT;
    /// <summary>
    /// Setting the type also swaps the drop sprite, using the type's int value as the index into
    /// WEAPON_AMMO.
    /// </summary>
    public Enums.Weapon AmmoType
    {
        get
        {
            return _ammoType;
        }
        set
        {
            _ammoType = value;

            // Change sprite
            dropSprite.spriteName = Constants.Sprites.Game.WEAPON_AMMO[(int)_ammoType];
        }
    }

    #endregion

    public override void Collected()
    {
        // Already collected, ignore
        if (_collider == null)
            return;

        // Collection GUI tween animation
        Vector3 endPosition = transform.parent.InverseTransformPoint(WeaponManager.WeaponSlot(AmmoType).transform.position);
        // The slot's world position is converted into the parent's local space for the 0.25-second
        // tween, and clearing onFinished first leaves CollectDone as its only callback.
        TweenPosition tp = TweenPosition.Begin(gameObject, 0.25f, endPosition);

        // Reset
        tp.onFinished.Clear();

        // Call done
        tp.SetOnFinished(new EventDelegate.Callback(CollectDone));

        // Track
        GoogleAnalytics.TrackEvent("Weapons", LevelManager.Skin + "_" + LevelManager.DefendingCamp, "Collected (" + WeaponManager.WeaponSlot(AmmoType).WeaponName() + ") at Level " + GameManager.CurrentLevel.ToString());

        // Other things
        base.Collected();     
    }

    public override void CollectDone()
    {
        // Give
        WeaponManager.AddAmmo(AmmoType, Constants.Drop.AMMO_VALUE);

        // Sfx
        AudioManager.PlaySound(Constants.Audio.SFX.Collection.AMMO);

        base.CollectDone();
    }
}
