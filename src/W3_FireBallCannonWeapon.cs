/*
 * Fires one, three or five cannon projectiles through the base Weapon.Fire. The count depends on
 * the power tier and the upgrade level. The parsed weapon data sits in a static field shared by
 * every instance, which GetData returns. Fire places the extra shots toward two side points across
 * the aim line and tags each launched projectile with the mud-cannon hit sound. It then plays the
 * fire sound if anything launched, or the no-ammo sound if nothing did.
 */
using UnityEngine;

public class W3_FireBallCannonWeapon : Weapon
{
	
	/// <summary>
	/// Filled once from dataXML by the first Awake that finds it null; every instance of the class
	/// uses this same data.
	/// </summary>
	private static WeaponData _data = null;
	
	public void Awake()
	{
        if (_data == null) _data = new WeaponData(this.dataXML);
		// Ammo is reset to StartingAmmo() each time, including through ReloadWeaponXML.
		CurrentAmmo = StartingAmmo ();
	}

    public void ReloadWeaponXML() 
    {
        Debug.Log("ReloadWeaponXML: " + name);
        // The reload re-parses from this instance's dataXML. The result is shared by every
        // instance, but only this instance's ammo is reset.
        _data = null;
		Awake();
    }

	public override WeaponData GetData ()
	{
		return _data;
	}

    public override Projectile Fire(Vector3 p_touchPosition, float p_power, Vector3 p_offset, bool p_isPartner = false)
    {

        bool fired = false;

        Vector3 projectedTouchPosition = p_touchPosition - GameManager.PlayerShotStarting.position;

        // The offset is a unit vector across the aim. For example, aiming along (1,0,0) puts A one
        // unit below the touch point and B one unit above it. A zero or z-aligned aim makes the
        // offset zero, and every shot hits the touch point.
        Vector3 touchPosition_A = p_touchPosition + Vector3.Cross(projectedTouchPosition, Vector3.forward).normalized;
        Vector3 touchPosition_B = p_touchPosition - Vector3.Cross(projectedTouchPosition, Vector3.forward).normalized;

        // The highest power tier allows up to five shots at UPGRADE_2, the middle tier at most
        // three, and the lowest tier always one. Levels outside the listed branches fire nothing.
        if (p_power > Constants.Weapon.UPGRADE_2_MINIMUM_POWER)
        {
            if (UpgradeLevel() == default(Enums.WeaponUpgradeLevel))
            {
                Projectile projectile = base.Fire(p_touchPosition, p_power, p_offset);
                if (projectile != null)
                {
                    fired = true;
                    projectile.HitSFX = Constants.Audio.SFX.Weapons.MUD_CANNON_HIT;
                }
            }
            else if (UpgradeLevel() == Enums.WeaponUpgradeLevel.UPGRADE_1)
            {
                BetterList<Projectile> projectiles = new BetterList<Projectile>();
                projectiles.Add(base.Fire(p_touchPosition, p_power, p_offset));
                // The side shots use half the shot radius as their distance toward A and B.
                projectiles.Add(base.Fire(p_touchPosition.LerpByDistance(touchPosition_A, ShotRadius() / 2f), p_power, p_offset));
                projectiles.Add(base.Fire(p_touchPosition.LerpByDistance(touchPosition_B, ShotRadius() / 2f), p_power, p_offset));
                foreach (Projectile projectile in projectiles)
                {
                    // Skips shots that base.Fire did not launch (null).
                    if (projectile != null)
                    {
                        fired = true;
                        projectile.HitSFX = Constants.Audio.SFX.Weapons.MUD_CANNON_HIT;
                    }
                }
            }
            else if (UpgradeLevel() == Enums.WeaponUpgradeLevel.UPGRADE_2)
            {
                BetterList<Projectile> projectiles = new BetterList<Projectile>();
                projectiles.Add(base.Fire(p_touchPosition, p_power, p_offset));
                projectiles.Add(base.Fire(p_touchPosition.LerpByDistance(touchPosition_A, ShotRadius() / 2f), p_power, p_offset));
                projectiles.Add(base.Fire(p_touchPosition.LerpByDistance(touchPosition_B, ShotRadius() / 2f), p_power, p_offset));
                // The outer pair at the full radius exists only at top power with UPGRADE_2.
                projectiles.Add(base.Fire(p_touchPosition.LerpByDistance(touchPosition_A, ShotRadius()), p_power, p_offset));
                projectiles.Add(base.Fire(p_touchPosition.LerpByDistance(touchPosition_B, ShotRadius()), p_power, p_offset));
                foreach (Projectile projectile in projectiles)
                {
                    if (projectile != null)
                    {
                        fired = true;
                        projectile.HitSFX = Constants.Audio.SFX.Weapons.MUD_CANNON_HIT;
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
                    projectile.HitSFX = Constants.Audio.SFX.Weapons.MUD_CANNON_HIT;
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
                        projectile.HitSFX = Constants.Audio.SFX.Weapons.MUD_CANNON_HIT;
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
                projectile.HitSFX = Constants.Audio.SFX.Weapons.MUD_CANNON_HIT;
            }
        }


        if (fired)
        {
            AudioManager.PlaySound(Constants.Audio.SFX.Weapons.MUD_CANNON_FIRE);
        }
        else
        {
            AudioManager.PlaySound(Constants.Audio.SFX.Weapons.NO_AMMO);
        }

        // Always null, even after a successful volley.
        return null;


	}	
}
