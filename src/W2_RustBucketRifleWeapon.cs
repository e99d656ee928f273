/*
 * Fires rifle rounds that each land at a random point along the line across the aim, on one side
 * or the other. The weapon data comes from a static field that every instance shares and that is
 * filled once from dataXML. At the lowest tier or with no upgrade, one round fires with a tiny
 * spread of up to 0.1. Upgrades fire six or nine rounds, spread anywhere up to the shot radius.
 * Each launched round gets the water-soaker hit sound, and the method then plays the fire sound or
 * the no-ammo sound.
 */
using UnityEngine;

public class W2_RustBucketRifleWeapon : Weapon
{
	/// <summary>
	/// Parsed by the first Awake to find it null and then shared by all instances of the class.
	/// </summary>
	private static WeaponData _data = null;
	
	public void Awake()
	{
        if (_data == null) _data = new WeaponData(this.dataXML);
		// Also reached from ReloadWeaponXML, so a reload refills this instance's ammo.
		CurrentAmmo = StartingAmmo ();
	}

    public void ReloadWeaponXML() 
    {
        Debug.Log("ReloadWeaponXML: " + name);
        // Setting the shared data to null makes Awake re-read this instance's dataXML, and that
        // data applies to every instance.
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

        // A and B are one unit away on opposite sides of the touch point, across the aim line.
        // Aiming along (1,0,0) puts A at the touch point plus (0,-1,0). A zero or z-aligned aim
        // makes both equal the touch point, so the random spread collapses.
        Vector3 touchPosition_A = p_touchPosition + Vector3.Cross(projectedTouchPosition, Vector3.forward).normalized;
        Vector3 touchPosition_B = p_touchPosition - Vector3.Cross(projectedTouchPosition, Vector3.forward).normalized;

		// Above UPGRADE_2_MINIMUM_POWER the default level, UPGRADE_1 and UPGRADE_2 fire 1, 6 or 9
		// rounds. Above UPGRADE_1_MINIMUM_POWER they fire 1 or 6. Below both thresholds one round
		// fires. A level outside these branches fires nothing and plays the no-ammo sound.
		if (p_power > Constants.Weapon.UPGRADE_2_MINIMUM_POWER) {
			
			if (UpgradeLevel () == default(Enums.WeaponUpgradeLevel)) {
				
                Projectile projectile;

                // A result of 0 sends the round toward A and anything else toward B. The distance
                // along that side is a random float from 0 to 0.1.
                if (NGUITools.RandomRange(0, 1) == 0)
                    projectile = base.Fire(p_touchPosition.LerpByDistance(touchPosition_A, Random.Range(0f, 0.1f)), p_power, p_offset);
				else
                    projectile = base.Fire(p_touchPosition.LerpByDistance(touchPosition_B, Random.Range(0f, 0.1f)), p_power, p_offset);

                if (projectile != null)
                {
                    fired = true;
                    projectile.HitSFX = Constants.Audio.SFX.Weapons.LB_WATER_SOAKER_HIT;
                }
			}
            else if (UpgradeLevel() == Enums.WeaponUpgradeLevel.UPGRADE_1)
            {
                // Each of the six rounds picks its side and a distance from 0 to ShotRadius() on
                // its own, so rounds can overlap or cluster on one side.
                for (int i = 0; i < 6; ++i)
                {
                    Projectile projectile;

                    if (NGUITools.RandomRange(0, 1) == 0)
                        projectile = base.Fire(p_touchPosition.LerpByDistance(touchPosition_A, Random.Range(0f, ShotRadius())), p_power, p_offset);
                    else
                        projectile = base.Fire(p_touchPosition.LerpByDistance(touchPosition_B, Random.Range(0f, ShotRadius())), p_power, p_offset);

                    // Fired becomes true if any round launched, so the fire sound plays even if
                    // only some of the six rounds came out.
                    if (projectile != null)
                    {
                        fired = true;
                        projectile.HitSFX = Constants.Audio.SFX.Weapons.LB_WATER_SOAKER_HIT;
                    }
                }
            }
			else if (UpgradeLevel () == Enums.WeaponUpgradeLevel.UPGRADE_2) {
				// Nine rounds, each with its own random side and distance.
				for (int i = 0; i < 9; ++i) {
                    Projectile projectile;

                    if (NGUITools.RandomRange(0, 1) == 0)
                        projectile = base.Fire(p_touchPosition.LerpByDistance(touchPosition_A, Random.Range(0f, ShotRadius())), p_power, p_offset);
                    else
                        projectile = base.Fire(p_touchPosition.LerpByDistance(touchPosition_B, Random.Range(0f, ShotRadius())), p_power, p_offset);

                    if (projectile != null)
                    {
                        fired = true;
                        projectile.HitSFX = Constants.Audio.SFX.Weapons.LB_WATER_SOAKER_HIT;
                    }
				}
			}
			
		} else if (p_power > Constants.Weapon.UPGRADE_1_MINIMUM_POWER) {
			
			if (UpgradeLevel () == default(Enums.WeaponUpgradeLevel)) {
				
                Projectile projectile;
                if (NGUITools.RandomRange(0, 1) == 0)
                    projectile = base.Fire(p_touchPosition.LerpByDistance(touchPosition_A, Random.Range(0f, 0.1f)), p_power, p_offset);
				else
                    projectile = base.Fire(p_touchPosition.LerpByDistance(touchPosition_B, Random.Range(0f, 0.1f)), p_power, p_offset);

                if (projectile != null)
                {
                    fired = true;
                    projectile.HitSFX = Constants.Audio.SFX.Weapons.LB_WATER_SOAKER_HIT;
                }

			} else if (UpgradeLevel () == Enums.WeaponUpgradeLevel.UPGRADE_1 || UpgradeLevel () == Enums.WeaponUpgradeLevel.UPGRADE_2) {
				for (int i = 0; i < 6; ++i) {
					
                    Projectile projectile;
                    if (NGUITools.RandomRange(0, 1) == 0)
                        projectile = base.Fire(p_touchPosition.LerpByDistance(touchPosition_A, Random.Range(0f, ShotRadius())), p_power, p_offset);
					else
                        projectile = base.Fire(p_touchPosition.LerpByDistance(touchPosition_B, Random.Range(0f, ShotRadius())), p_power, p_offset);
					
                    if (projectile != null)
                    {
                        fired = true;
                        projectile.HitSFX = Constants.Audio.SFX.Weapons.LB_WATER_SOAKER_HIT;
                    }
				}
			}
			
		} else {

            Projectile projectile;
            if (NGUITools.RandomRange(0, 1) == 0)
                projectile = base.Fire(p_touchPosition.LerpByDistance(touchPosition_A, Random.Range(0f, 0.1f)), p_power, p_offset);
			else
                projectile = base.Fire(p_touchPosition.LerpByDistance(touchPosition_B, Random.Range(0f, 0.1f)), p_power, p_offset);

            if (projectile != null)
            {
                fired = true;
                projectile.HitSFX = Constants.Audio.SFX.Weapons.LB_WATER_SOAKER_HIT;
            }

		}



        if (fired)
        {
            AudioManager.PlaySound(Constants.Audio.SFX.Weapons.LB_WATER_SOAKER_FIRE);
        }
        else
        {
            AudioManager.PlaySound(Constants.Audio.SFX.Weapons.NO_AMMO);
        }

        // Returns null regardless of how many rounds launched.
        return null;


    }
}
