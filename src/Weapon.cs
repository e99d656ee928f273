/*
 * Base for weapons that tracks unlock state and ammo, launches copies of a projectile from the
 * player's or partner's shot origin, and forwards stat lookups to the WeaponData returned by the
 * subclass's GetData. Fire spends ammo, calls CreateObject to instantiate, orient and parent the
 * copy, then pushes it with a force scaled by charge power and shot speed and hands it the upgrade
 * level, source weapon and damage multiplier. Reset returns the weapon to the base upgrade,
 * locked, with starting ammo.
 */
using UnityEngine;

public abstract class Weapon : MonoBehaviour
{
    // Data
    public TextAsset dataXML;

    // Logic
    public bool Unlocked { get; private set; }

    /// <summary>
    /// A value of int.MaxValue is what HasInfiniteAmmo treats as unlimited.
    /// </summary>
    public int CurrentAmmo { get; set; }

    /// <summary>
    /// Fire spends ammo only while this is false and then sets it, so further shots cost nothing
    /// until other code clears it.
    /// </summary>
    public bool FiredAlready { get; set; } 

    // Weapon's projectile
    public GameObject projectile;

    public Enums.HitState hitState = Enums.HitState.COUNT;

    #region Actions

    public virtual void Unlock()
    {
        // Changes the projectile template itself, so every later copy starts with the sprite for
        // the current upgrade level.
        projectile.GetComponent<Projectile>().SetSprite(UpgradeLevel());

        Unlocked = true;
    }

    public virtual void FirePartner(Vector3 p_touchPosition, float p_power, Vector3 p_offset)
    {
        // Partner shots start from PartnerShotStarting and discard the returned projectile.
        Fire(p_touchPosition, p_power, p_offset, true);
    }

    public virtual Projectile Fire(Vector3 p_touchPosition, float p_power, Vector3 p_offset, bool p_isPartner = false)
    {
        if (HasInfiniteAmmo() == false)
        {
            // Returns null when ammo is 0 or below, so callers must handle getting no projectile.
            if (CurrentAmmo <= 0)
                return null;

            if (FiredAlready == false)
            {
                FiredAlready = true;

                --CurrentAmmo;
            }
        }

        // Spawns projectile at respective side
        GameObject projectile = CreateObject(p_touchPosition, p_offset, p_isPartner);        

        // Dart is fired at 100% charge, so it doesn't make sense for it to be affected by gravity
        if (p_power >= 1f)
            projectile.GetComponent<Rigidbody>().useGravity = false;

        // Fire towards the direction of the user touch ray
        Vector3 force = Vector3.zero;
        // Force is the unit vector from the shot origin to touch plus offset, times
        // FIRE_POWER_MULTIPLIER, power and ShotSpeed; weapons without gravity clamp power to
        // 0.5–1, so a 0.3 charge still flies at half strength, while a charge of 1 or more has
        // already had gravity turned off.
        if (p_isPartner == false)
            force = (p_touchPosition + p_offset - GameManager.PlayerShotStarting.position).normalized * Constants.Weapon.FIRE_POWER_MULTIPLIER * ((IsAffectedByGravity()) ? p_power : Mathf.Clamp(p_power, 0.5f, 1f)) * ShotSpeed();
        else
            force = (p_touchPosition + p_offset - GameManager.PartnerShotStarting.position).normalized * Constants.Weapon.FIRE_POWER_MULTIPLIER * ((IsAffectedByGravity()) ? p_power : Mathf.Clamp(p_power, 0.5f, 1f)) * ShotSpeed();

        // Drops any depth component so the push stays in the 2D plane.
        force.z = 0f;

        // Fire weapon through push force
        projectile.GetComponent<Rigidbody>().AddForce(force);

        // Set upgrade level
        Projectile _projectile = projectile.GetComponent<Projectile>();
        // The projectile then receives the upgrade level, this weapon as its source, and power
        // clamped to 0.2–1 as its damage multiplier: a 0.1 charge deals 0.2, a 0.7 charge deals
        // 0.7.
        _projectile.SetUpgradeLevel(UpgradeLevel());

        // Set fired from value
        _projectile.FiredFrom = this;

        // Set projectile damage multiplier
        _projectile.damageMultiplier = Mathf.Clamp(p_power, 0.2f, 1f);

        return projectile.GetComponent<Projectile>();
    }

    protected GameObject CreateObject(Vector3 p_touchPosition, Vector3 p_offset, bool p_isPartner = false)
    {
        GameObject newProjectile = null;        

        if (p_isPartner == false)
        {
            // A direction of (1, 1) gives an Atan2 angle of 45°, so the copy spawns rotated to
            // face the aim point.
            Vector3 dir = (p_touchPosition + p_offset) - GameManager.PlayerShotStarting.position;
            float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
            Quaternion rotation = Quaternion.Euler(0, 0, angle);

            newProjectile = Instantiate(projectile, GameManager.PlayerShotStarting.position, rotation);            
        }
        else
        {
            Vector3 dir = (p_touchPosition + p_offset) - GameManager.PartnerShotStarting.position;
            float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
            Quaternion rotation = Quaternion.Euler(0, 0, angle);

            newProjectile = Instantiate(projectile, GameManager.PartnerShotStarting.position, rotation);
        }

        // Parent UIContainer
        newProjectile.transform.SetParentNoScale(GameManager.ProjectileContainer);
        // Flattens local z after reparenting so the projectile sits on the container's plane.
        newProjectile.transform.SetLocalZ(0f);

        // Flips if attacking from the left
        if (LevelManager.DefendingCamp == Enums.Camp.SUNNY_SMILES)
        {
            // Mirroring x and adding 180° to the z angle keeps the flipped sprite pointing along
            // the shot: a 45° shot ends at 225° with a mirrored image.
            newProjectile.transform.localScale = new Vector3(-1f, 1f, 1f);
            newProjectile.transform.localRotation = Quaternion.Euler(0f, 0f, newProjectile.transform.localEulerAngles.z + 180f);
        }
        else
            newProjectile.transform.localScale = Vector3.one;

        // Gravity flag
        newProjectile.GetComponent<Rigidbody>().useGravity = IsAffectedByGravity();

        return newProjectile;
    }

    #endregion

    #region Ammo

    public void AddAmmo(int p_amount)
    {
        if(HasInfiniteAmmo() == false)
        {
            // With 8 ammo and a max of 10, adding 5 gives 13, clamped to 10; a negative amount
            // cannot go below 0. Weapons counted as infinite are left untouched.
            CurrentAmmo += p_amount;
            CurrentAmmo = Mathf.Clamp(CurrentAmmo, 0, MaxAmmo());
        }
    }

    public bool HasAmmo()
    {
        // A weapon holding int.MaxValue also reports true.
        return (CurrentAmmo > 0);
    }

    #endregion

    #region Reset

    // For restarting the game session
    public void Reset()
    {
        // Reset upgrade
        Upgrade(Enums.WeaponUpgradeLevel.BASE);

        // Set starting Ammo
        Unlocked = false;
		// Upgrade(BASE) runs first, so the starting ammo is read after the level change.
		CurrentAmmo = StartingAmmo();
		Debug.Log("Reset CurrentAmmo = " + CurrentAmmo);
    }

    #endregion

    #region WeaponData map functions

    /// <summary>
    /// Subclasses supply the WeaponData that every wrapper below forwards to.
    /// </summary>
    public abstract WeaponData GetData();

    public string Name()
    {
        return GetData().Name;
    }

    public Enums.WeaponUpgradeLevel UpgradeLevel()
    {
        return GetData().UpgradeLevel;
    }

    public Enums.WeaponUpgradeLevel Upgrade()
    {
        return GetData().Upgrade();
    }

    public Enums.WeaponUpgradeLevel Upgrade(Enums.WeaponUpgradeLevel p_level)
    {
        return GetData().Upgrade(p_level);
    }

    /// <summary>
    /// Each overload pair either passes an explicit level or leaves the level choice to the data.
    /// </summary>
    public float ChargeTime(Enums.WeaponUpgradeLevel level)
    {
        return GetData().ChargeTime(level);
    }

    public float ChargeTime()
    {
        return GetData().ChargeTime();
    }

    public bool IsAffectedByGravity(Enums.WeaponUpgradeLevel level)
    {
        return GetData().IsAffectedByGravity(level);
    }

    public bool IsAffectedByGravity()
    {
        return GetData().IsAffectedByGravity();
    }

    public string Description(Enums.WeaponUpgradeLevel level)
    {
        return GetData().Description(level);
    }

    public string Description()
    {
        return GetData().Description();
    }

    public int StartingAmmo(Enums.WeaponUpgradeLevel level)
    {
        return GetData().StartingAmmo(level);
    }

    public int StartingAmmo()
    {
        return GetData().StartingAmmo();
    }

    public int MaxAmmo(Enums.WeaponUpgradeLevel level)
    {
        return GetData().MaxAmmo(level);
    }

    public int MaxAmmo()
    {
        return GetData().MaxAmmo();
    }

    public bool HasInfiniteAmmo(Enums.WeaponUpgradeLevel level)
    {
        return GetData().HasInfiniteAmmo(level);
    }

    public bool HasInfiniteAmmo()
    {
        Debug.Log("CurrentAmmo = " + CurrentAmmo );
        Debug.Log("int.MaxValue = " + int.MaxValue );
        // Unlike the other lookups, this does not consult the data; after logging both values it
        // only checks whether CurrentAmmo equals int.MaxValue.
        return CurrentAmmo == int.MaxValue;
    }

    public float ShotSpeed(Enums.WeaponUpgradeLevel level)
    {
        return GetData().ShotSpeed(level);
    }

    public float ShotSpeed()
    {
        return GetData().ShotSpeed();
    }

    public float ShotDamage(Enums.WeaponUpgradeLevel level)
    {
        return GetData().ShotDamage(level);
    }

    public float ShotDamage()
    {
        return GetData().ShotDamage();
    }

    public float ShotRadius(Enums.WeaponUpgradeLevel level)
    {
        return GetData().ShotRadius(level);
    }

    public float ShotRadius()
    {
        return GetData().ShotRadius();
    }

    public bool HasFreezeEffect(Enums.WeaponUpgradeLevel level)
    {
        return GetData().HasFreezeEffect(level);
    }

    public bool HasFreezeEffect()
    {
        return GetData().HasFreezeEffect();
    }

    public float FreezeTime(Enums.WeaponUpgradeLevel level)
    {
        return GetData().FreezeTime(level);
    }

    public float FreezeTime()
    {
        return GetData().FreezeTime();
    }

    public bool HasKnockBackEffect(Enums.WeaponUpgradeLevel level)
    {
        return GetData().HasKnockBackEffect(level);
    }

    public bool HasKnockBackEffect()
    {
        return GetData().HasKnockBackEffect();
    }

    public float KnockBackTime(Enums.WeaponUpgradeLevel level)
    {
        return GetData().KnockBackTime(level);
    }

    public float KnockBackTime()
    {
        return GetData().KnockBackTime();
    }

    public int Cost(Enums.WeaponUpgradeLevel level)
    {
        return GetData().Cost(level);
    }

    public int Cost()
    {
        return GetData().Cost();
    }

    #endregion
}
