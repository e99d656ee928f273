using UnityEngine;
using System.Collections;

/// <summary>
/// A shot that stops on its first hit, grows an explosion, then damages and removes itself; sticky
/// shots ride along on the enemy they hit.
/// </summary>
public class ExplodingProjectile : Projectile 
{
    private Transform _explosion;
    private bool      _isExploding;

    /// <summary>
    /// Growth starts near zero rather than at zero so the object never has a degenerate scale.
    /// </summary>
    private Vector3 _startingScale = new Vector3(0.001f, 0.001f, 0.001f);
    private Vector3 _explodingScale = Vector3.zero;

    public bool IsSticky   { get; set; }
    public float ExplodeScale { get; set; }
    public float ExplodeTime  { get; set; }

    /// <summary>
    /// The partner layer ignore applies to every object on those layers, and it is set again each
    /// time a projectile wakes.
    /// </summary>
    public void Awake()
    {
        IsSticky     = false;
        ExplodeScale = 1f;
        ExplodeTime  = Constants.Weapon.EXPAND_EXPLODE_TIME;

        // ignore all collisions between the partner and the projectiles
        Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Partner"), LayerMask.NameToLayer("Projectile"), true);
    }

    public override void OnCollisionEnter(Collision p_other)
    {
        // Once exploding, contacts only pass damage to enemies; no second explosion is spawned.
        if (_isExploding)
        {
            Enemy l_enemy = p_other.gameObject.GetComponent<Enemy>();
            if (l_enemy != null)
            {
                l_enemy.Hit(FiredFrom, this);
            }

            return;
        }

        AudioManager.PlaySound(HitSFX, false);

        // make sure to destroy any children we have
        // since children could be in motion, stop em all
        foreach (Transform child in transform)
        {
            Destroy(child.gameObject);
        }

        // spawn an explosion
        GameObject explosionGameObj = Instantiate(hitPrefab);
        _explosion = explosionGameObj.transform;
        ExplosionHit explosion = _explosion.GetComponent<ExplosionHit>();
        explosion.FiredWeapon = FiredFrom;
        explosion.FiredProjectile = this;

        // if we're sticky, attach to the enemy we hit, otherwise set a fixed explode time
        if (IsSticky)
        {
            // this will set all layers for the enemies to layer of hte projectile
            // so that the projectile doesn't collide with the enemy, now that it is stuck
            transform.gameObject.layer = p_other.gameObject.layer;
            NGUITools.SetChildLayer(transform, p_other.gameObject.layer);

            transform.SetParent(p_other.transform);

            // make sure the depth is one more than the enemy's
            UIWidget[] explosionWidgets = _explosion.GetComponentsInChildren<UIWidget>();
            UIWidget   p_otherWidget    = p_other.transform.GetComponentInChildren<UIWidget>();
            // Drawing one depth above the enemy's widget keeps the explosion in front of it.
            for (int widgetIndex = 0; widgetIndex < explosionWidgets.Length; ++widgetIndex)
            {
                explosionWidgets[widgetIndex].depth = p_otherWidget.depth + 1;
            }

            AudioManager.PlaySound(Constants.Audio.SFX.Weapons.GUM_CANNON_INFLATE, false);
        }
        else
        {
            // The default from Awake is kept only for sticky shots; others use the fixed time.
            ExplodeTime = Constants.Weapon.EXPLODE_TIME;
        }

        // init the hit
        _explosion.SetParentAndReset(transform);
        // The explosion is moved to the first contact point after parenting, since parenting
        // resets its position.
        _explosion.position = p_other.contacts[0].point;

        // scale and explode over a course of time
        StartCoroutine(ScaleThenExplode(p_other.gameObject.GetComponent<Enemy>()));
    }

    /// <summary>
    /// Runs once per shot; setting the flag first sends later contacts down the damage-only path.
    /// </summary>
    private IEnumerator ScaleThenExplode(Enemy p_enemy)
    { 
        _isExploding = true;

        // stop movement and scale on raising to canvase
        float time = 0;
        GetComponent<Rigidbody>().velocity = Vector3.zero;
        GetComponent<Rigidbody>().isKinematic = true;
        _explodingScale = Vector3.one * ExplodeScale;

        // The explosion collider stays off while it grows so it deals no damage early.
        _explosion.GetComponent<Collider>().enabled = false;

        AnimateHitSprite hitSprite = _explosion.GetComponent<AnimateHitSprite>();
        if(hitSprite != null)
        {
            // With an animated sprite the full scale is applied at once and the wait lasts as long
            // as the animation.
            transform.localScale = _explodingScale;
            hitSprite.SetSpriteName(_currentUpgrade);

            float destroyTime = TimeToDestroyAnimation(_explosion.gameObject);
            
            while (time < destroyTime)
            {
                time += Time.deltaTime;

                yield return null;
            }
        }
        else
        {            
            while (time < ExplodeTime)
            {
                time += Time.deltaTime;

                // Scale grows linearly; at half of ExplodeTime it is halfway between the start
                // size and ExplodeScale.
                transform.localScale = Vector3.Lerp(_startingScale, _explodingScale, time / ExplodeTime);
                yield return null;
            }
        }

        if (IsSticky)
        {
            AudioManager.PlaySound(Constants.Audio.SFX.Weapons.GUM_CANNON_BURST, false);
        }

        // re-enable collider to actually damage some enemies
        _explosion.GetComponent<Collider>().enabled = true;
        // Waiting one frame lets the re-enabled collider report contacts before the objects are
        // destroyed.
        yield return null;

        // damage current collided enemies
        if (p_enemy != null)
        {
            p_enemy.Hit(FiredFrom, this);
        }

        // destroy stuff
        Destroy(_explosion.gameObject);
        Destroy(gameObject);
    }
}
