/*
 * Base for enemies that cross the screen horizontally from one edge to the other. Awake places the
 * enemy just off screen on the side set by the defending camp, picks its height by type, and adds
 * a health label. Start runs MoveStraight, which lerps x over MoveSpeed seconds and honours the
 * freeze and knockback counters that Hit sets. An enemy ends in Destroyed when its health reaches
 * zero, which awards medals and rolls for drops, or in Missed when it reaches the far edge, which
 * damages the flag. Both paths decrement the wave's remaining count, free the lane and destroy the
 * object. Subclasses supply the data through GetData and the live count through HowManyCurrently.
 */
using UnityEngine;
using System.Collections;

public abstract class Enemy : MonoBehaviour 
{
    public TextAsset dataXML;
    public bool shouldBob = false;
	/// <summary>
	/// Set once Destroyed runs, so later hits and destroy-all powerups are ignored until the object
	/// is gone.
	/// </summary>
	protected bool _isDestroyed = false;
    protected float _currentHealth;
    /// <summary>
    /// Seconds of freeze left. While positive, MoveStraight pauses the animation and movement and
    /// counts it down.
    /// </summary>
    protected float _frozenCounter;
	/// <summary>
	/// Seconds of knockback left. While positive, MoveStraight runs its clock backward, so the
	/// enemy retreats along its path.
	/// </summary>
	protected float _knockbackCounter;
    public float bobIntensity = 0.5f;
    public float bobSpeed = 3f;
    /// <summary>
    /// Ends of the horizontal path. MoveStraight lerps x between them, so half the MoveSpeed time
    /// puts the enemy midway.
    /// </summary>
    protected Vector3 _entryPos = Vector3.zero;
	protected Vector3 _endPos = Vector3.zero;
    /// <summary>
    /// Either -1 or 1; it flips the direction of the bob sine wave.
    /// </summary>
    protected float startingDirection = 0f;

    public UISprite sprite;
    public UISpriteAnimation spriteAnimation;

	/// <summary>
	/// Prefix that HitSprite extends with a hit-state suffix.
	/// </summary>
	protected string _spriteBase = string.Empty;
    /// <summary>
    /// Copied from the animation's enabled state in Awake. When it is false, hits never swap the
    /// sprite and movement never pauses or resumes the animation.
    /// </summary>
    private bool _shouldAnimate = true;
    /// <summary>
    /// Time spent waiting while a blocking powerup is active; MoveStraight then waits this long
    /// again.
    /// </summary>
    private float _spawnFrozenCounter = 0f;
    private UILabel _healthLabel = null;
	private Collider _collider = null;

    public abstract EnemyData GetData();
    public abstract int HowManyCurrently();
	
    // Use this for initialization
	public virtual void Awake()
    {
        // Outside DayOfTheDread the prefix loses its last character here. In DayOfTheDread the
        // full prefix is kept and HitSprite drops the last character instead, so both skins append
        // the suffix to the same shortened base.
        if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
            _spriteBase = spriteAnimation.namePrefix;
        else
            _spriteBase = spriteAnimation.namePrefix.Substring(0, spriteAnimation.namePrefix.Length - 1);

        _shouldAnimate = spriteAnimation.enabled;
        
		_collider = GetComponentInChildren<Collider>();
		// The collider stays off until MoveStraight sees the enemy inside the viewport, so it
		// cannot be hit while off screen.
		_collider.enabled = false;
		
		transform.SetParentAndReset(GameManager.EnemyContainer);
        // Spawn x is positive for LAKEBOTTOM and negative otherwise. The next lines push it just
        // past that screen edge.
        transform.localPosition = new Vector3((GameManager.EnemySpawnStartX * (LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM ? 1 : -1)), 0f, 0f);
        UISpriteData sprite = this.sprite.GetAtlasSprite();
        float halfSpriteWidth = sprite == null ? 0 : sprite.width * 0.5f;
        float halfSpriteHeight = sprite == null ? 0 : sprite.height * 0.5f;

        // Sprite half-sizes are halved again when IsSHD is set.
        if (AtlasManagerInfo.IsSHD)
        {
            halfSpriteWidth *= 0.5f;
            halfSpriteHeight *= 0.5f;
        }

        if (transform.localPosition.x < 0f)
            transform.SetLocalX(-(Screen.width / 2f) - halfSpriteWidth);
        else
            transform.SetLocalX((Screen.width / 2f) + halfSpriteWidth);

        // Air enemies use a fixed lane y. Land and water add half the sprite height so the
        // sprite's bottom sits on the lane. Other types get a random y between the bottom and top
        // spawn limits.
        if (Type() == Enums.EnemyType.AIR)
            transform.ShiftLocalY(GameManager.EnemyAirSpawnY);
        else if (Type() == Enums.EnemyType.LAND)
            transform.ShiftLocalY(GameManager.EnemyLandSpawnY + halfSpriteHeight);
        else if (Type() == Enums.EnemyType.WATER)
            transform.ShiftLocalY(GameManager.EnemyWaterSpawnY + halfSpriteHeight);
        else
        {
            transform.ShiftLocalY(Random.Range(GameManager.EnemySpawnStartBottomY, GameManager.EnemySpawnStartTopY));
        }

        // Depth grows as y drops below the top spawn y, so lower enemies draw over higher ones.
        // With a top y of 200, a y of 50 and a half height of 20, depth is 170.
        this.sprite.depth = (int)Mathf.Abs(GameManager.EnemySpawnStartTopY - transform.localPosition.y + halfSpriteHeight);
        _entryPos = transform.localPosition;
		_endPos = _entryPos;
		// Mirrors x to find the opposite side, then snaps it just past that edge using this
		// sprite's width.
		_endPos.x = -_endPos.x;
		
		if( _endPos.x < 0)
		{
			_endPos.x = -(Screen.width / 2f) - halfSpriteWidth;
		}
		else
		{
			_endPos.x = (Screen.width / 2f) + halfSpriteWidth;	
		}
		
		startingDirection = ( NGUITools.RandomRange(0,1) == 0 ) ? -1 : 1;
		
		_currentHealth = Health();

        // The label is added as a child and set to full alpha only when ShowEnemyHealth is on;
        // Update then keeps its alpha and text in step every frame.
        _healthLabel = NGUITools.AddChild<UILabel>(this.gameObject);
        _healthLabel.transform.ShiftLocalZ(-10);
        _healthLabel.bitmapFont = AtlasManager.LoadFont(Enums.FontOrder.HEADER, true);
        _healthLabel.MakePixelPerfect();
        _healthLabel.transform.localScale /= 2f;
        if (GameManager.ShowEnemyHealth && _healthLabel != null)
            _healthLabel.alpha = 1f;
	}
	
	// Use this for initialization
	public virtual void Start () 
	{
		if( MovementPattern() == Enums.EnemyMovementPattern.STRAIGHT ) 
		{
			StartCoroutine(MoveStraight());
		} 
        else
        {
            StartCoroutine(MoveStraight());
        }
	}

    public void Update()
    {
        if (_healthLabel != null)
        {
            if (GameManager.ShowEnemyHealth)
            {
                _healthLabel.alpha = 1f;
                UpdateHealth();
            }
            else
                _healthLabel.alpha = 0f;
        }
    }

    public void UpdateHealth()
    {
        if (_healthLabel != null)
            _healthLabel.text = _currentHealth.ToString("F2") + " / " + Health().ToString("F2");
    }

    public void OnTriggerEnter(Collider p_other)
    {
        // Only colliders carrying ExplosionHit damage the enemy here. Direct projectile hits reach
        // Hit through Projectile.OnCollisionEnter.
        ExplosionHit explosionHit = p_other.GetComponent<ExplosionHit>();
        if (explosionHit != null)
            Hit(explosionHit.FiredWeapon, explosionHit.FiredProjectile);
    }

    public virtual void Hit(Weapon p_weapon, Projectile p_proj)
	{
		if(_isDestroyed) return;
        
        StartCoroutine(HitSprite(p_weapon.hitState));
		
		// Damage is the weapon's shot damage times the projectile's multiplier; 10 times 1.5
		// removes 15 health.
		_currentHealth -= ( p_weapon.ShotDamage() * p_proj.damageMultiplier );
		if( _currentHealth <= 0)
		{
			Destroyed();
		}
		
		// Freeze and Knockback overwrite the remaining time rather than adding to it, so each new
		// hit resets the counter to the weapon's duration.
		if(p_weapon.HasFreezeEffect())
		{
			Freeze(p_weapon.FreezeTime());	
		}
		
		if(p_weapon.HasKnockBackEffect())
		{
			Knockback(p_weapon.KnockBackTime());	
		}
	}
	
	/// <summary>
	/// Swaps in the hit-state sprite by indexing HITSTATE with the enum value and holds it at least
	/// 0.2 seconds. It then waits until freeze and knockback have both run out before restarting
	/// the animation.
	/// </summary>
	IEnumerator HitSprite(Enums.HitState p_hitState)
	{
        if (_shouldAnimate)
        {
            spriteAnimation.enabled = false;
            if (LevelManager.Skin == Enums.GameSkin.DayOfTheDread)
                sprite.spriteName = _spriteBase.Remove(_spriteBase.Length - 1, 1) + Constants.Sprites.Game.HITSTATE[(int)p_hitState];
            else
                sprite.spriteName = _spriteBase + Constants.Sprites.Game.HITSTATE[(int)p_hitState];
            sprite.MakePixelPerfect();
        }
		yield return new WaitForSeconds(0.2f);

		while(_knockbackCounter > 0f || _frozenCounter > 0f)
		{
			yield return null;
		}
		if(_shouldAnimate)
            spriteAnimation.enabled = true;
	}
	
	virtual public void Freeze(float p_duration)
	{
		_frozenCounter = p_duration;	
	}
	
	virtual public void Knockback(float p_duration)
	{
		_knockbackCounter = p_duration;	
	}

    virtual public void PowerupFreezeAll()
    {
        if (sprite.isVisible)
            Freeze(Constants.Powerup.FREEZE_TIME);
    }
	
	virtual public void PowerupDestroyAll()
	{
		if (sprite.isVisible && !_isDestroyed)
			Destroyed();
	}

    private IEnumerator MoveStraight()
    {
        // A boss waits while HowManyCurrently reports more than one.
        while (IsBoss() && HowManyCurrently() > 1)
            yield return null;

        // While the blocking powerup for the defending camp is active, the enemy stands still and
        // accumulates the time waited.
        while ((GameManager.ArmandPowerup.activeSelf && LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM) || (GameManager.HypnoTeddyPowerup.activeSelf && LevelManager.DefendingCamp == Enums.Camp.SUNNY_SMILES))
        {
            _spawnFrozenCounter += Time.deltaTime;
            yield return null;
        }

        if (_spawnFrozenCounter > 0)
            yield return new WaitForSeconds(_spawnFrozenCounter);

		float time = 0f;
		
		// Here time is elapsed travel, and the loop ends when it reaches MoveSpeed, so MoveSpeed
		// is the crossing time in seconds rather than a speed.
		while( time < MoveSpeed() ) 
        {
			if(_frozenCounter > 0f)
			{
                if (_shouldAnimate && spriteAnimation.isPlaying)
                    spriteAnimation.Pause();

				_frozenCounter -= Time.deltaTime;
			}
			else
			{
                if (_shouldAnimate && !spriteAnimation.isPlaying)
                    spriteAnimation.Play();

                if (_knockbackCounter > 0f)
                {
                    // Knockback subtracts time, moving the enemy back toward its entry point.
                    // Mathf.Lerp clamps below zero at the entry position.
                    time -= Time.deltaTime;
                    _knockbackCounter -= Time.deltaTime;
                }
                else
                    time += Time.deltaTime;

                // With entry -432, end 432 and 2 of 8 seconds elapsed, x becomes -216.
                transform.SetLocalX(Mathf.Lerp(_entryPos.x, _endPos.x, time / MoveSpeed()));
				if(_collider == null)
					_collider = GetComponentInChildren<Collider>();
				// The collider turns on once the viewport x passes 0.99 when moving left, or 0.01
				// when moving right, just after the enemy enters the screen.
				if(!_collider.enabled)
				{
					Vector3 _viewport = Camera.main.WorldToViewportPoint(transform.position);
					if( _endPos.x < 0)
					{
						if( _viewport.x <= 0.99f)
						{
							_collider.enabled = true;	
						}
					}
					else
					{
						if( _viewport.x >= 0.01f)
						{
							_collider.enabled = true;	
						}		
					}
				}

                if (shouldBob)
                    transform.ShiftLocalY(Mathf.Sin(startingDirection * time * bobSpeed) * bobIntensity);
			}

            yield return null;
        }
		
		// Reaching the end of the path without dying counts as a miss.
		Missed();
    }
	
	private void Destroyed()
	{
        // The count drops first so the completion check below sees this enemy as gone.
        GameManager.RemainingWaveEnemies--;
		_isDestroyed = true;
		GameManager.AddMedals(MedalGuarenteed());
		// Each roll is compared against a percentage from the data, so a percentage of 0 never
		// drops. Unity's integer Random.Range excludes its maximum, so a medal range of 2 to 5
		// yields 2, 3 or 4.
		if(NGUITools.RandomRange(0, 100) < DropMedalPercentage())
			GameManager.DropMedals(Random.Range(MinMedalDrop(), MaxMedalDrop()), transform);
		if(NGUITools.RandomRange(0, 100) < DropAmmoPercentage()) 
		{
			Enums.Weapon weapon;
			if( IsRandomAmmoDrop() )
			{
				weapon = WeaponManager.RandomUnlockedWeapon();
			}
			else
			{
				weapon = WeaponManager.WeightedRandomUnlockedWeapon(this);			
			}
			
			// DO NOT allow None to ever drop
			// DO NOT allow Slingshot to ever drop
            // DO NOT allow BaggedLunchRosebud to ever drop
            // DO NOT allow TiaraBoomerang to ever drop
			if(weapon != Enums.Weapon.NONE && 
                weapon != Enums.Weapon.GREEN_GOO_SLINGSHOT && 
                weapon != Enums.Weapon.BAGGED_LUNCH_ROSEBUD_LA_FLEUR &&
                weapon != Enums.Weapon.TIARA_BOOMERANG_SUZI)
				GameManager.DropAmmo(weapon, transform);			
		}
		
		if(NGUITools.RandomRange(0, 100) < DropPowerupPercentage()) 
		{
			if( IsRandomPowerupDrop() )
			{
				GameManager.DropPowerup(WeaponManager.RandomPowerup(), transform);
			}
			else
			{
				GameManager.DropPowerup(WeaponManager.WeightedRandomPowerup(this), transform);			
			}

		}

        // The kill that empties the wave completes it directly.
        if (GameManager.RemainingWaveEnemies == 0)
        {
            GameManager.WaveComplete();
        }

        // Land and water lanes are freed by y minus half the sprite's local scale y.
        if (Type() == Enums.EnemyType.AIR)
            GameManager.EnemyAirRemoveFromLane(transform.localPosition.y);
        else if (Type() == Enums.EnemyType.LAND)
            GameManager.EnemyLandRemoveFromLane(transform.localPosition.y - (sprite.transform.localScale.y / 2f));
        else if (Type() == Enums.EnemyType.WATER)
            GameManager.EnemyWaterRemoveFromLane(transform.localPosition.y - (sprite.transform.localScale.y / 2f));

        Destroy(gameObject);
	}
	
	private void Missed()
	{
		// The flag takes damage equal to Strength. If this was the wave's last enemy, the wave
		// ends through PositionFlagThenComplete instead of WaveComplete.
		GameManager.HitFlag(Strength());
		GameManager.RemainingWaveEnemies--;

        if (GameManager.RemainingWaveEnemies == 0)
        {
            GameManager.PositionFlagThenComplete();
        }

        if (Type() == Enums.EnemyType.AIR)
            GameManager.EnemyAirRemoveFromLane(transform.localPosition.y);
        else if (Type() == Enums.EnemyType.LAND)
            GameManager.EnemyLandRemoveFromLane(transform.localPosition.y - (sprite.transform.localScale.y / 2f));
        else if (Type() == Enums.EnemyType.WATER)
            GameManager.EnemyWaterRemoveFromLane(transform.localPosition.y - (sprite.transform.localScale.y / 2f));

        Destroy(gameObject);
	}

    /// <summary>
    /// Each accessor reads through GetData on every call.
    /// </summary>
    public string Name() { return GetData().Name; }
    public string Description() { return GetData().Description; }
    public Enums.EnemyType Type() { return GetData().Type; }
    public Enums.EnemyMovementPattern MovementPattern() { return GetData().MovementPattern; }
    public bool IsBoss() { return GetData().IsBoss; }
    public float Health() { return GetData().Health; }
    public float MoveSpeed() { return GetData().MoveSpeed; }
    public float Strength() { return GetData().Strength; }
    public int MedalGuarenteed() { return GetData().MedalGuarenteed; }
    public int DropMedalPercentage() { return GetData().DropMedalPercentage; }
    public int MinMedalDrop() { return GetData().MinMedalDrop; }
    public int MaxMedalDrop() { return GetData().MaxMedalDrop; }
    public int DropAmmoPercentage() { return GetData().DropAmmoPercentage; }
    public float AmmoDropPercentage(Enums.Weapon p_weapon) { return GetData().AmmoDropPercentage(p_weapon); }
    public bool IsRandomAmmoDrop() { return GetData().IsRandomAmmoDrop(); }
    public int DropPowerupPercentage() { return GetData().DropPowerupPercentage; }
    public float PowerupDropPercentage(Enums.Powerup p_powerup) { return GetData().PowerupDropPercentage(p_powerup); }
    public bool IsRandomPowerupDrop() { return GetData().IsRandomPowerupDrop(); }
}
