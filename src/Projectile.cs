/*
 * A fired shot whose weapon and upgrade level choose its sprite. When it collides with anything
 * not tagged Player or Default, it plays its hit sound, spawns a hit effect at the first contact
 * point and passes the hit to any Enemy it struck. The hit effect is destroyed after its animation
 * length. A projectile that stays invisible for one second is destroyed.
 */
using UnityEngine;

public class Projectile : MonoBehaviour 
{
    /// <summary>
    /// Scale given to the wrapper object around hit effects under DayOfTheDread.
    /// </summary>
    const float kScaleUpForDotd = 1.5f;

	public float damageMultiplier = 1f;
	public string baseSprite = string.Empty;
	public string upgrade1Sprite = string.Empty;
	public string upgrade2Sprite = string.Empty;
	public GameObject hitPrefab;
	public bool oneFrame = false;
	public UISpriteAnimation spriteAnimation;
    private Weapon _firedFrom = null;
    public Weapon FiredFrom
    {
        get
        {
            return _firedFrom;
        }
        set
        {
            _firedFrom = value;
			// For these two weapons at BASE upgrade, a frame rate of 0 freezes the animation on
			// its current frame.
			if(_firedFrom.Name() == Constants.Weapon.LakeBottom.BAGGED_LUNCH_ROSEBUD_LA_FLEUR || _firedFrom.Name() == Constants.Weapon.SunnySmiles.TIARA_BOOMERANG_SUZI)
			{
				if(_firedFrom.UpgradeLevel() == Enums.WeaponUpgradeLevel.BASE)
				{
					spriteAnimation.framesPerSecond = 0;
				}
			}
        }
    }

    /// <summary>
    /// Set through SetUpgradeLevel before Start, which applies it by calling SetSprite.
    /// </summary>
    protected Enums.WeaponUpgradeLevel _currentUpgrade = Enums.WeaponUpgradeLevel.BASE;
    public void SetUpgradeLevel(Enums.WeaponUpgradeLevel upgradeLevel)
    {
        _currentUpgrade = upgradeLevel;
    }

    public string HitSFX { get; set; }

	/// <summary>
	/// Seconds left after the projectile becomes invisible; reset to 1 when it is visible again.
	/// </summary>
	protected float _offScreenTimer = 1f;
	protected bool _isOffScreen = false;
	protected Collider _collider;
	protected Rigidbody _rigidbody;
    private UISprite _sprite;
	
	private void Awake()
	{
		_collider = GetComponentInChildren<Collider>();	
		_rigidbody = GetComponent<Rigidbody>();
        _sprite = spriteAnimation.GetComponent<UISprite>();
	}
	
	public void Start() 
	{
		// In SUNNY_SMILES, while the partner is active, this projectile ignores the partner's
		// collider and passes through it.
		if(GameManager.PartnerCollider.transform.parent.parent.gameObject.activeSelf && LevelManager.DefendingCamp == Enums.Camp.SUNNY_SMILES)
		{
			if(_collider == null)
			{
				_collider = GetComponentInChildren<Collider>();
			}
			
			Physics.IgnoreCollision(_collider, GameManager.PartnerCollider, true);
		}
        SetSprite(_currentUpgrade);
    }

    public void SetSprite(Enums.WeaponUpgradeLevel p_upgradeLevel)
    {
        if (_sprite == null)
            _sprite = spriteAnimation.GetComponent<UISprite>();
        
		_currentUpgrade = p_upgradeLevel;
        if (p_upgradeLevel == Enums.WeaponUpgradeLevel.BASE)
        {
            // Tries the numbered first frame, name plus 0001. If the atlas lacks it, it falls back
            // to the bare name for single-frame sprites. namePrefix is set either way, so the
            // animation uses the chosen set.
            _sprite.spriteName = baseSprite + "0001";
            UISpriteData sprite = _sprite.GetAtlasSprite();
            if (sprite == null)
            {
                _sprite.spriteName = baseSprite;
            }
            spriteAnimation.namePrefix = baseSprite;
        }
        else if (p_upgradeLevel == Enums.WeaponUpgradeLevel.UPGRADE_1)
        {
            _sprite.spriteName = upgrade1Sprite + "0001";
            UISpriteData sprite = _sprite.GetAtlasSprite();
            if (sprite == null)
            {
                _sprite.spriteName = upgrade1Sprite;
            }

            spriteAnimation.namePrefix = upgrade1Sprite;
        }
        else if (p_upgradeLevel == Enums.WeaponUpgradeLevel.UPGRADE_2)
        {
            _sprite.spriteName = upgrade2Sprite + "0001";
            UISpriteData sprite = _sprite.GetAtlasSprite();
            if (sprite == null)
            {
                _sprite.spriteName = upgrade2Sprite;
            }
            spriteAnimation.namePrefix = upgrade2Sprite; 
        }
    }
	
	virtual public void OnCollisionEnter(Collision p_other)
	{
		if( p_other.gameObject.tag == "Player" || p_other.gameObject.tag == "Default")
		{
			return;
		}
        AudioManager.PlaySound(HitSFX);
		// Destroy is deferred until the end of the frame, so the rest of this method still runs
		// and can pass this projectile to Hit.
		Destroy(gameObject);

		GameObject hit = Instantiate(hitPrefab);

        if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
        {
            // Under DayOfTheDread the hit effect sits in a scaled wrapper, so
            // DestroyBySpriteFrames destroys the wrapper rather than the effect alone.
            GameObject spriteWrapper = new GameObject(hitPrefab.name);
            spriteWrapper.transform.SetParentAndReset(GameManager.ProjectileContainer);
            spriteWrapper.transform.position = p_other.contacts[0].point;

            hit.transform.SetParentAndReset(spriteWrapper.transform);
            hit.transform.position = p_other.contacts[0].point;

            spriteWrapper.transform.localScale = new Vector3(kScaleUpForDotd, kScaleUpForDotd, kScaleUpForDotd);
        }
        else
        {
            hit.transform.SetParentAndReset(GameManager.ProjectileContainer);
            hit.transform.position = p_other.contacts[0].point;
        }

		DestroyBySpriteFrames(hit);
		
		Enemy enemyHit = p_other.gameObject.GetComponent<Enemy>();
		if(enemyHit != null)
		{
			enemyHit.Hit(FiredFrom, this);
		}
	}

    protected void DestroyBySpriteFrames(GameObject hit)
	{
        AnimateHitSprite ahs = hit.GetComponent<AnimateHitSprite>();
        if (ahs != null)
        {
            ahs.SetSpriteName(_currentUpgrade);
        }

        if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
            Destroy(hit.transform.parent.gameObject, TimeToDestroyAnimation(hit));
        else
            Destroy(hit, TimeToDestroyAnimation(hit));
	}

    protected float TimeToDestroyAnimation(GameObject hit)
    {
        UISpriteAnimation hitSpriteAnimation = hit.GetComponent<UISpriteAnimation>();
        
        if(hitSpriteAnimation != null)
        {
			// Rebuilds an empty sprite list so the frame count is filled in. The lifetime is
			// frames over fps, so 8 frames at 16 fps lasts 0.5 seconds; without an animation it
			// defaults to 1 second.
			if(hitSpriteAnimation.frames == 0)
				hitSpriteAnimation.RebuildSpriteList();
            return (float)hitSpriteAnimation.frames / (float)hitSpriteAnimation.framesPerSecond;
        }

		return 1f;
    }
	
	virtual public void OnBecameInvisible()
	{
		_isOffScreen = true;	
	}
	
	virtual public void OnBecameVisible()
	{
		_isOffScreen = false;
		_offScreenTimer = 1f;
	}
	
	public virtual void Update()
	{
		if(_isOffScreen)
		{
			_offScreenTimer -= Time.deltaTime;
			
			if(_offScreenTimer <= 0f)
			{
				Destroy(gameObject);
			}
		}
	}
}
