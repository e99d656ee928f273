/*
 * Fires the green goo slingshot as one, three or five shots at once, depending on both the charge
 * power and the weapon's upgrade level. Weapon data is loaded into a static field shared by every
 * instance of this class, and Awake also refills ammo. Each shot goes through base.Fire; extra
 * shots aim at points pushed sideways from the touch point, across the line from the player's shot
 * start. One fire sound plays if any shot spawned, otherwise the no-ammo sound, and the method
 * returns null in every case.
 */
using UnityEngine;

public class GreenGooSlingshotWeapon : Weapon
{
	/// <summary>
	/// Shared by all instances; only an Awake that finds it null reads dataXML.
	/// </summary>
	static WeaponData _data = null;
	public void Awake()
	{
		if (_data == null)
		{
			_data = new WeaponData(dataXML);
		}
		
		CurrentAmmo = StartingAmmo();
	}
	
	public void ReloadWeaponXML()
	{
		Debug.Log("ReloadWeaponXML: " + name);
		// Clearing the shared data forces Awake to re-read it, and Awake also resets CurrentAmmo
		// to the starting value.
		_data = null;
		Awake();
	}

	public override WeaponData GetData()
	{
		return _data;
	}

	public override Projectile Fire(Vector3 p_touchPosition, float p_power, Vector3 p_offset, bool p_isPartner = false) 
	{
		var didFire = false;
		var heading = p_touchPosition - GameManager.PlayerShotStarting.position;
		// The cross product with the forward axis gives a unit vector perpendicular to the heading
		// in the XY plane, so these two points sit one unit to either side of the touch point.
		var leftOffshootPosition = p_touchPosition + Vector3.Cross(heading, Vector3.forward).normalized;
		var rightOffshootPosition = p_touchPosition - Vector3.Cross(heading, Vector3.forward).normalized;

		// Shot count is capped by both inputs: above the upgrade 2 threshold, base, upgrade 1 and
		// upgrade 2 fire 1, 3 and 5 shots; above the upgrade 1 threshold, both upgrades fire 3;
		// otherwise every level fires 1.
		if (p_power > Constants.Weapon.UPGRADE_2_MINIMUM_POWER)
		{
			if (UpgradeLevel() == Enums.WeaponUpgradeLevel.BASE)
			{
				var basicProjectile = base.Fire(p_touchPosition, p_power, p_offset);
				if (basicProjectile != null)
				{
					didFire = true;
					basicProjectile.HitSFX = Constants.Audio.SFX.Weapons.GREEN_GOO_SLINGSHOT_HIT;
				}
			}
			else if (UpgradeLevel() == Enums.WeaponUpgradeLevel.UPGRADE_1)
			{
				// Side shots use half a ShotRadius() as the distance passed to LerpByDistance
				// toward each offshoot point; a null from base.Fire just leaves that shot out.
				var list = new BetterList<Projectile>();
				list.Add(base.Fire(p_touchPosition, p_power, p_offset));
				list.Add(base.Fire(p_touchPosition.LerpByDistance(leftOffshootPosition, ShotRadius()/2), p_power, p_offset));
				list.Add(base.Fire(p_touchPosition.LerpByDistance(rightOffshootPosition, ShotRadius()/2), p_power, p_offset));

				foreach (var projectile in list)
				{
					if (projectile != null)
					{
						didFire = true;
						projectile.HitSFX = Constants.Audio.SFX.Weapons.GREEN_GOO_SLINGSHOT_HIT;
					}
				}
			}
			else if (UpgradeLevel() == Enums.WeaponUpgradeLevel.UPGRADE_2)
			{
				var list = new BetterList<Projectile>();
				list.Add(base.Fire(p_touchPosition, p_power, p_offset));
				list.Add(base.Fire(p_touchPosition.LerpByDistance(leftOffshootPosition, ShotRadius()/2), p_power, p_offset));
				list.Add(base.Fire(p_touchPosition.LerpByDistance(rightOffshootPosition, ShotRadius()/2), p_power, p_offset));
				list.Add(base.Fire(p_touchPosition.LerpByDistance(leftOffshootPosition, ShotRadius()), p_power, p_offset));
				list.Add(base.Fire(p_touchPosition.LerpByDistance(rightOffshootPosition, ShotRadius()), p_power, p_offset));
				
				foreach (var projectile in list)
				{
					if (projectile != null)
					{
						didFire = true;
						projectile.HitSFX = Constants.Audio.SFX.Weapons.GREEN_GOO_SLINGSHOT_HIT;
					}
				}
			}
		}
		else if (p_power > Constants.Weapon.UPGRADE_1_MINIMUM_POWER)
		{
			if (UpgradeLevel() == Enums.WeaponUpgradeLevel.BASE)
			{
				var basicProjectile = base.Fire(p_touchPosition, p_power, p_offset);
				if (basicProjectile != null)
				{
					didFire = true;
					basicProjectile.HitSFX = Constants.Audio.SFX.Weapons.GREEN_GOO_SLINGSHOT_HIT;
				}
			}
			else if (UpgradeLevel() == Enums.WeaponUpgradeLevel.UPGRADE_1
					 || UpgradeLevel() == Enums.WeaponUpgradeLevel.UPGRADE_2) 
			{
				var list = new BetterList<Projectile>();
				list.Add(base.Fire(p_touchPosition, p_power, p_offset));
				list.Add(base.Fire(p_touchPosition.LerpByDistance(leftOffshootPosition, ShotRadius()/2), p_power, p_offset));
				list.Add(base.Fire(p_touchPosition.LerpByDistance(rightOffshootPosition, ShotRadius()/2), p_power, p_offset));
				
				foreach (var projectile in list)
				{
					if (projectile != null)
					{
						didFire = true;
						projectile.HitSFX = Constants.Audio.SFX.Weapons.GREEN_GOO_SLINGSHOT_HIT;
					}
				}
			}
		}
		else
		{
			var basicProjectile = base.Fire(p_touchPosition, p_power, p_offset);
			if (basicProjectile != null)
			{
				didFire = true;
				basicProjectile.HitSFX = Constants.Audio.SFX.Weapons.GREEN_GOO_SLINGSHOT_HIT;
			}
		}
		
		if (didFire)
		{
			AudioManager.PlaySound(Constants.Audio.SFX.Weapons.GREEN_GOO_SLINGSHOT_FIRE, false);
		}
		else
		{
			AudioManager.PlaySound(Constants.Audio.SFX.Weapons.NO_AMMO, false);
		}

		// The spawned projectiles are not handed back; callers always get null.
		return null;
	}
}
