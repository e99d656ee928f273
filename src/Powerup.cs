/*
 * A pickup that, once collected, tweens to the powerup slot, reports its name to analytics, and
 * when the tween ends plays a type-specific sound and hands the powerup to WeaponManager.
 */
using UnityEngine;

public class Powerup : Drop
{
    #region Variable declarations

    // Set powerup type and change powerup sprite
    Enums.Powerup _powerupType = Enums.Powerup.COUNT;
    /// <summary>
    /// The setter also swaps the sprite, indexing POWERUP by the type's int value, so dropSprite
    /// must exist before the type is set.
    /// </summary>
    public Enums.Powerup PowerupType
    {
        get
        {
            return _powerupType;
        }
        set
        {
            _powerupType = value;

            // Change sprite
            dropSprite.spriteName = Constants.Sprites.Game.POWERUP[(int)_powerupType];
        }
    }

    #endregion

    public override void Collected()
    {
        // Already collected, ignore
        if (_collider == null)
            return;

        // Collection GUI tween animation
        Vector3 endPosition = transform.parent.InverseTransformPoint(WeaponManager.PowerupSlot.powerupSprite.transform.position);
        // Moves to the slot sprite's position, expressed in the parent's local space, over 0.25
        // seconds; onFinished is cleared first so CollectDone is the only callback.
        TweenPosition tp = TweenPosition.Begin(gameObject, 0.25f, endPosition);

        // Reset
        tp.onFinished.Clear();

        // Call done
        tp.SetOnFinished(new EventDelegate.Callback(CollectDone));

        // Track
        GoogleAnalytics.TrackEvent("Power-ups", LevelManager.Skin + "_" + LevelManager.DefendingCamp, "Collected (" + Constants.GetPowerupsNames(_powerupType) + ") at Level " + GameManager.CurrentLevel.ToString());

        // Other things
        base.Collected();    
    }

    public override void CollectDone()
    {
        // Sfx
        if (PowerupType == Enums.Powerup.ARMAND)
            AudioManager.PlaySound(Constants.Audio.SFX.Collection.ARMAND);
        else if (PowerupType == Enums.Powerup.GRETCHEN)
            AudioManager.PlaySound(Constants.Audio.SFX.Collection.GRETCHEN);
        else if (PowerupType == Enums.Powerup.HYPNO_TEDDY_BEAR)
            AudioManager.PlaySound(Constants.Audio.SFX.Collection.HYPNO_TEDDY_BEAR);
        else if (PowerupType == Enums.Powerup.IRON_BUTT_ROBOT)
            AudioManager.PlaySound(Constants.Audio.SFX.Collection.IRON_BUTT_ROBOT);
        else if (PowerupType == Enums.Powerup.SQUIRT)
            AudioManager.PlaySound(Constants.Audio.SFX.Collection.SQUIRT);
        else if(PowerupType == Enums.Powerup.SLIMEY)
            AudioManager.PlaySound(Constants.Audio.SFX.Collection.SLIMEY);

        // Runs for every type, including any type with no sound above, before the base class
        // finishes the collection.
        WeaponManager.PickupPowerup(PowerupType);

        base.CollectDone();
    }
}
