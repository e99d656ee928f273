/*
 * A currency pickup that tweens to the shared UI's medal counter, logs an analytics event, and
 * when the tween ends adds medals according to its type, with a matching sound.
 */
using UnityEngine;

public class Medal : Drop
{
    #region Variable declarations

    // Set Medal type and change Medal sprite
    Enums.Currency _medalType = Enums.Currency.COUNT;
    /// <summary>
    /// The setter keeps the sprite in step with the type, indexing MEDAL by the type's int value.
    /// </summary>
    public Enums.Currency MedalType
    {
        get
        {
            return _medalType;
        }
        set
        {
            _medalType = value;

            // Change sprite
            dropSprite.spriteName = Constants.Sprites.Game.MEDAL[(int)_medalType];
        }
    }

    #endregion

    public override void Collected()
    {
        // Already collected, ignore
        if (_collider == null)
            return;

        // Collection GUI tween animation
        Vector3 endPosition = transform.parent.InverseTransformPoint(SharedUIManager.MedalsEndPosition.position);
        // The target is converted into the parent's local space for the 0.25-second move, and
        // clearing onFinished before adding CollectDone makes it the only callback.
        TweenPosition tp = TweenPosition.Begin(gameObject, 0.25f, endPosition);

        // Reset
        tp.onFinished.Clear();

        // Call done
        tp.SetOnFinished(new EventDelegate.Callback(CollectDone));

        // Track
        GoogleAnalytics.TrackEvent("Coins", LevelManager.Skin + "_" + LevelManager.DefendingCamp, "Collected at Level " + GameManager.CurrentLevel.ToString());

        // Other things
        base.Collected();        
    }

    public override void CollectDone()
    {
        // Give
        if (MedalType == Enums.Currency.BRONZE_MEDAL)
        {
            // Bronze, silver and gold each add their own constant; any other type adds nothing but
            // still reaches base.CollectDone.
            GameManager.AddMedals(Constants.Drop.BRONZE_MEDAL_VALUE);
            AudioManager.PlaySound(Constants.Audio.SFX.Collection.BRONZE_MEDAL);
        }
        else if (MedalType == Enums.Currency.SILVER_MEDAL)
        {
            GameManager.AddMedals(Constants.Drop.SILVER_MEDAL_VALUE);
            AudioManager.PlaySound(Constants.Audio.SFX.Collection.SILVER_MEDAL);
        }
        else if (MedalType == Enums.Currency.GOLD_MEDAL)
        {
            GameManager.AddMedals(Constants.Drop.GOLD_MEDAL_VALUE);
            AudioManager.PlaySound(Constants.Audio.SFX.Collection.GOLD_MEDAL);
        }

        base.CollectDone();
    }
}
