/*
 * Fires a spread of marshmallow projectiles through the base Weapon.Fire. The power tier and the
 * upgrade level together set the count at one, three or five. The weapon data is parsed once into
 * a static field shared by every instance, and GetData returns that field. Fire builds two side
 * points across the aim line and places the flanking shots toward them. It tags every launched
 * projectile with the marshmallow hit sound and ends with the fire sound or, when none launched,
 * the no-ammo sound.
 */
using UnityEngine;

public class W1_WispSlingShotWeapon : Weapon
{

	/// <summary>
	/// One copy for the whole class: the first Awake that sees null fills it, and every other
	/// instance reads the same data.
	/// </summary>
	private static WeaponData _data = null;

	public void Awake()
	{
        if (_data == null) _data = new WeaponData(this.dataXML);
		// Runs again whenever ReloadWeaponXML is called, refilling ammo to StartingAmmo().
		CurrentAmmo = StartingAmmo ();
	}

    public void ReloadWeaponXML() 
    {
        Debug.Log("ReloadWeaponXML: " + name);
        // Forces a fresh parse of this instance's dataXML. Every instance sees the new data, but
        // only this one has its ammo reset.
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

        // A and B sit one unit either side of the touch point, along Cross(aim, forward). Aiming
        // along (1,0,0) gives the offset (0,-1,0). With a zero or z-aligned aim the offset is zero
        // and every shot stacks on the touch point.
        Vector3 touchPosition_A = p_touchPosition + Vector3.Cross(projectedTouchPosition, Vector3.forward).normalized;
        Vector3 touchPosition_B = p_touchPosition - Vector3.Cross(projectedTouchPosition, Vector3.forward).normalized;

        // Shot count by tier: above UPGRADE_2_MINIMUM_POWER, 1, 3 or 5 for the default level,
        // UPGRADE_1 and UPGRADE_2. Above UPGRADE_1_MINIMUM_POWER, 1 for default and 3 for either
        // upgrade. Otherwise 1 regardless of level.
        if (p_power > Constants.Weapon.UPGRADE_2_MINIMUM_POWER)
        {
            if (UpgradeLevel() == default(Enums.WeaponUpgradeLevel))
            {
                Projectile projectile = base.Fire(p_touchPosition, p_power, p_offset);
                if (projectile != null)
                {
                    fired = true;
                    projectile.HitSFX = Constants.Audio.SFX.Weapons.MARSHMALLOW_SLINGSHOT_HIT;
                }
            }
            else if (UpgradeLevel() == Enums.WeaponUpgradeLevel.UPGRADE_1)
            {
                BetterList<Projectile> projectiles = new BetterList<Projectile>();
                projectiles.Add(base.Fire(p_touchPosition, p_power, p_offset));
                // The side shots use half the shot radius as their distance toward each side
                // point.
                projectiles.Add(base.Fire(p_touchPosition.LerpByDistance(touchPosition_A, ShotRadius() / 2f), p_power, p_offset));
                projectiles.Add(base.Fire(p_touchPosition.LerpByDistance(touchPosition_B, ShotRadius() / 2f), p_power, p_offset));
                foreach (Projectile projectile in projectiles)
                {
                    // Null from base.Fire means that shot did not launch; fired stays false only
                    // if every shot was null.
                    if (projectile != null)
                    {
                        fired = true;
                        projectile.HitSFX = Constants.Audio.SFX.Weapons.MARSHMALLOW_SLINGSHOT_HIT;
                    }
                }
            }
            else if (UpgradeLevel() == Enums.WeaponUpgradeLevel.UPGRADE_2)
            {
                BetterList<Projectile> projectiles = new BetterList<Projectile>();
                projectiles.Add(base.Fire(p_touchPosition, p_power, p_offset));
                projectiles.Add(base.Fire(p_touchPosition.LerpByDistance(touchPosition_A, ShotRadius() / 2f), p_power, p_offset));
                projectiles.Add(base.Fire(p_touchPosition.LerpByDistance(touchPosition_B, ShotRadius() / 2f), p_power, p_offset));
                // UPGRADE_2 at full power adds a second pair at the whole shot radius.
                projectiles.Add(base.Fire(p_touchPosition.LerpByDistance(touchPosition_A, ShotRadius()), p_power, p_offset));
                projectiles.Add(base.Fire(p_touchPosition.LerpByDistance(touchPosition_B, ShotRadius()), p_power, p_offset));
                foreach (Projectile projectile in projectiles)
                {
                    if (projectile != null)
                    {
                        fired = true;
                        projectile.HitSFX = Constants.Audio.SFX.Weapons.MARSHMALLOW_SLINGSHOT_HIT;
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
                    projectile.HitSFX = Constants.Audio.SFX.Weapons.MARSHMALLOW_SLINGSHOT_HIT;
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
                        projectile.HitSFX = Constants.Audio.SFX.Weapons.MARSHMALLOW_SLINGSHOT_HIT;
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
                projectile.HitSFX = Constants.Audio.SFX.Weapons.MARSHMALLOW_SLINGSHOT_HIT;
            }
        }


        if (fired)
        {
            AudioManager.PlaySound(Constants.Audio.SFX.Weapons.MARSHMALLOW_SLINGSHOT_FIRE);
        }
        else
        {
            AudioManager.PlaySound(Constants.Audio.SFX.Weapons.NO_AMMO);
        }

        // Always null, whatever was launched.
        return null;


	}	
}
