/*
 * Fires a spread of goo projectiles. Both the charge power and the weapon's upgrade level decide
 * how many are fired, and each one comes from the base Weapon.Fire. The weapon data is parsed once
 * from dataXML into a static field that every instance of this class shares, and GetData returns
 * that shared copy. Fire works out two side points across the aim line and launches one, three or
 * five shots around them. Each launched shot gets the goo hit sound, then the method plays the
 * fire sound or, if nothing launched, the no-ammo sound.
 */
using UnityEngine;

public class W1_GooSlingWeapon : Weapon
{

	/// <summary>
	/// Shared by all instances of this class. Only the first Awake that finds it null parses XML,
	/// so later instances reuse that data even if their own dataXML differs.
	/// </summary>
	private static WeaponData _data = null;

	public void Awake()
	{
        if (_data == null) _data = new WeaponData(this.dataXML);
		// Ammo is reset on every call, including when ReloadWeaponXML re-enters this method.
		CurrentAmmo = StartingAmmo ();
	}

    public void ReloadWeaponXML() 
    {
        Debug.Log("ReloadWeaponXML: " + name);
        // Clearing the shared field makes Awake re-parse from this instance's dataXML. The new
        // data applies to every instance, but only this instance's ammo is reset.
        _data = null;
		Awake();
    }

	public override WeaponData GetData ()
	{
		return _data;
	}


	public override Projectile Fire (Vector3 p_touchPosition, float p_power, Vector3 p_offset, bool p_isPartner = false)
	{
        bool fired = false;

        Vector3 projectedTouchPosition = p_touchPosition - GameManager.PlayerShotStarting.position;

        // The cross product with the z axis gives a unit vector across the aim line. For example,
        // aiming along (1,0,0) gives (0,-1,0), so A lies one unit below the touch point and B one
        // unit above it. A zero or z-aligned aim gives a zero vector, so A and B both equal the
        // touch point.
        Vector3 touchPosition_A = p_touchPosition + Vector3.Cross(projectedTouchPosition, Vector3.forward).normalized;
        Vector3 touchPosition_B = p_touchPosition - Vector3.Cross(projectedTouchPosition, Vector3.forward).normalized;

        // Power picks the tier and the upgrade level caps the shot count. Above
        // UPGRADE_2_MINIMUM_POWER the default level, UPGRADE_1 and UPGRADE_2 give 1, 3 or 5 shots.
        // Above UPGRADE_1_MINIMUM_POWER they give 1 or 3, and otherwise 1. A level outside these
        // branches fires nothing.
        if (p_power > Constants.Weapon.UPGRADE_2_MINIMUM_POWER)
        {
            if (UpgradeLevel() == default(Enums.WeaponUpgradeLevel))
            {
                Projectile projectile = base.Fire(p_touchPosition, p_power, p_offset);
                if (projectile != null)
                {
                    fired = true;
                    projectile.HitSFX = Constants.Audio.SFX.Weapons.GREEN_GOO_SLINGSHOT_HIT;
                }
            }
            else if (UpgradeLevel() == Enums.WeaponUpgradeLevel.UPGRADE_1)
            {
                BetterList<Projectile> projectiles = new BetterList<Projectile>();
                projectiles.Add(base.Fire(p_touchPosition, p_power, p_offset));
                // The flanking pair uses half the shot radius as its distance toward A and B.
                projectiles.Add(base.Fire(Helpers.LerpByDistance(p_touchPosition, touchPosition_A, ShotRadius() / 2f), p_power, p_offset));
                projectiles.Add(base.Fire(Helpers.LerpByDistance(p_touchPosition, touchPosition_B, ShotRadius() / 2f), p_power, p_offset));
                foreach (Projectile projectile in projectiles)
                {
                    // A null result from base.Fire counts as no shot. Fired becomes true if any
                    // single projectile launched.
                    if (projectile != null)
                    {
                        fired = true;
                        projectile.HitSFX = Constants.Audio.SFX.Weapons.GREEN_GOO_SLINGSHOT_HIT;
                    }
                }
            }
            else if (UpgradeLevel() == Enums.WeaponUpgradeLevel.UPGRADE_2)
            {
                BetterList<Projectile> projectiles = new BetterList<Projectile>();
                projectiles.Add(base.Fire(p_touchPosition, p_power, p_offset));
                projectiles.Add(base.Fire(Helpers.LerpByDistance(p_touchPosition, touchPosition_A, ShotRadius() / 2f), p_power, p_offset));
                projectiles.Add(base.Fire(Helpers.LerpByDistance(p_touchPosition, touchPosition_B, ShotRadius() / 2f), p_power, p_offset));
                // A second pair uses the full shot radius, giving five shots in all.
                projectiles.Add(base.Fire(Helpers.LerpByDistance(p_touchPosition, touchPosition_A, ShotRadius()), p_power, p_offset));
                projectiles.Add(base.Fire(Helpers.LerpByDistance(p_touchPosition, touchPosition_B, ShotRadius()), p_power, p_offset));
                foreach (Projectile projectile in projectiles)
                {
                    if (projectile != null)
                    {
                        fired = true;
                        projectile.HitSFX = Constants.Audio.SFX.Weapons.GREEN_GOO_SLINGSHOT_HIT;
                    }
                }
            }
        }
        else if (p_power > Constants.Weapon.UPGRADE_1_MINIMUM_POWER)
        {
            if (UpgradeLevel() == default(Enums.WeaponUpgradeLevel))
            {
                Projectile projectile = base.Fire(p_touchPosition, p_power, p_offset);
                if (projectile != null)
                {
                    fired = true;
                    projectile.HitSFX = Constants.Audio.SFX.Weapons.GREEN_GOO_SLINGSHOT_HIT;
                }
            }
            else if (UpgradeLevel() == Enums.WeaponUpgradeLevel.UPGRADE_1 || UpgradeLevel() == Enums.WeaponUpgradeLevel.UPGRADE_2)
            {
                BetterList<Projectile> projectiles = new BetterList<Projectile>();
                projectiles.Add(base.Fire(p_touchPosition, p_power, p_offset));
                projectiles.Add(base.Fire(Helpers.LerpByDistance(p_touchPosition, touchPosition_A, ShotRadius() / 2f), p_power, p_offset));
                projectiles.Add(base.Fire(Helpers.LerpByDistance(p_touchPosition, touchPosition_B, ShotRadius() / 2f), p_power, p_offset));
                foreach (Projectile projectile in projectiles)
                {
                    if (projectile != null)
                    {
                        fired = true;
                        projectile.HitSFX = Constants.Audio.SFX.Weapons.GREEN_GOO_SLINGSHOT_HIT;
                    }
                }
            }
        }
        else
        {
            Projectile projectile = base.Fire(p_touchPosition, p_power, p_offset);
            if (projectile != null)
            {
                fired = true;
                projectile.HitSFX = Constants.Audio.SFX.Weapons.GREEN_GOO_SLINGSHOT_HIT;
            }
        }


        if (fired)
        {
            AudioManager.PlaySound(Constants.Audio.SFX.Weapons.GREEN_GOO_SLINGSHOT_FIRE);
        }
        else
        {
            AudioManager.PlaySound(Constants.Audio.SFX.Weapons.NO_AMMO);
        }

        // Returns null even when projectiles launched, so the caller cannot tell from the result
        // whether anything fired.
        return null;
    }
}
