/*
 * Fires the water soaker as a random spray of one, six or nine shots, chosen by the charge power
 * and the weapon's upgrade level. Weapon data lives in a static field shared by every instance,
 * loaded on the first Awake and reloaded on request, which also refills ammo. Each shot goes
 * through base.Fire toward a point shifted a random distance to the left or right of the touch
 * point, across the line from the player's shot start. One fire sound plays if any shot spawned,
 * otherwise the no-ammo sound, and the method always returns null.
 */
using UnityEngine;

public class SSWaterSoakerWeapon : Weapon
{
	static WeaponData _data = null;
	void Awake()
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
		// Nulling the shared data makes Awake parse dataXML again for every instance of this class
		// and resets this instance's ammo.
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
		var leftOffshootPosition = p_touchPosition + Vector3.Cross(heading, Vector3.forward).normalized;
		var rightOffshootPosition = p_touchPosition - Vector3.Cross(heading, Vector3.forward).normalized;

		// Shot counts: above the upgrade 2 threshold, base, upgrade 1 and upgrade 2 fire 1, 6 and
		// 9 shots; above the upgrade 1 threshold, both upgrades fire 6; at lower power every level
		// fires 1. Any other upgrade level fires nothing and plays the no-ammo sound.
		if (p_power > Constants.Weapon.UPGRADE_2_MINIMUM_POWER)
		{
			if (UpgradeLevel() == Enums.WeaponUpgradeLevel.BASE)
			{
				Projectile projectile;
				// Picks the left or right side at random, then passes a random distance of 0 to
				// 0.1 toward it, so a single shot wobbles only slightly.
				if (NGUITools.RandomRange(0, 1) == 0)
				{
					projectile = base.Fire(p_touchPosition.LerpByDistance(leftOffshootPosition, Random.Range(0.0f, 0.1f)), p_power, p_offset);
				}
				else
				{
					projectile = base.Fire(p_touchPosition.LerpByDistance(rightOffshootPosition, Random.Range(0.0f, 0.1f)), p_power, p_offset);
				}

				if (projectile != null)
				{
					didFire = true;
					projectile.HitSFX = Constants.Audio.SFX.Weapons.SS_WATER_SOAKER_HIT;
				}
			}
			else if (UpgradeLevel() == Enums.WeaponUpgradeLevel.UPGRADE_1)
			{
				for (int i = 0; i < 6; i++)
				{
					Projectile projectile;
					if (NGUITools.RandomRange(0, 1) == 0)
					{
						// Upgraded sprays pass each shot a random distance up to ShotRadius(),
						// giving a wider spread than the single-shot case.
						projectile = base.Fire(p_touchPosition.LerpByDistance(leftOffshootPosition, Random.Range(0.0f, ShotRadius())), p_power, p_offset);
					}
					else
					{
						projectile = base.Fire(p_touchPosition.LerpByDistance(rightOffshootPosition, Random.Range(0.0f, ShotRadius())), p_power, p_offset);
					}

					if (projectile != null)
					{
						didFire = true;
						projectile.HitSFX = Constants.Audio.SFX.Weapons.SS_WATER_SOAKER_HIT;
					}
				}
			}
			else if (UpgradeLevel() == Enums.WeaponUpgradeLevel.UPGRADE_2)
			{
				for (int i = 0; i < 9; i++)
				{
					Projectile projectile;
					if (NGUITools.RandomRange(0, 1) == 0)
					{
						projectile = base.Fire(p_touchPosition.LerpByDistance(leftOffshootPosition, Random.Range(0.0f, ShotRadius())), p_power, p_offset);
					}
					else
					{
						projectile = base.Fire(p_touchPosition.LerpByDistance(rightOffshootPosition, Random.Range(0.0f, ShotRadius())), p_power, p_offset);
					}

					if (projectile != null)
					{
						didFire = true;
						projectile.HitSFX = Constants.Audio.SFX.Weapons.SS_WATER_SOAKER_HIT;
					}
				}
			}
		}
		else if (p_power > Constants.Weapon.UPGRADE_1_MINIMUM_POWER)
		{
			if (UpgradeLevel() == Enums.WeaponUpgradeLevel.BASE)
			{
				Projectile projectile;
				if (NGUITools.RandomRange(0, 1) == 0)
				{
					projectile = base.Fire(p_touchPosition.LerpByDistance(leftOffshootPosition, Random.Range(0.0f, 0.1f)), p_power, p_offset);
				}
				else
				{
					projectile = base.Fire(p_touchPosition.LerpByDistance(rightOffshootPosition, Random.Range(0.0f, 0.1f)), p_power, p_offset);
				}
				
				if (projectile != null)
				{
					didFire = true;
					projectile.HitSFX = Constants.Audio.SFX.Weapons.SS_WATER_SOAKER_HIT;
				}
			}
			else if (UpgradeLevel() == Enums.WeaponUpgradeLevel.UPGRADE_1
					 || UpgradeLevel() == Enums.WeaponUpgradeLevel.UPGRADE_2) 
			{
				for (int i = 0; i < 6; i++)
				{
					Projectile projectile;
					if (NGUITools.RandomRange(0, 1) == 0)
					{
						projectile = base.Fire(p_touchPosition.LerpByDistance(leftOffshootPosition, Random.Range(0.0f, ShotRadius())), p_power, p_offset);
					}
					else
					{
						projectile = base.Fire(p_touchPosition.LerpByDistance(rightOffshootPosition, Random.Range(0.0f, ShotRadius())), p_power, p_offset);
					}
					
					if (projectile != null)
					{
						didFire = true;
						projectile.HitSFX = Constants.Audio.SFX.Weapons.SS_WATER_SOAKER_HIT;
					}
				}
			}
		}
		else
		{
			Projectile projectile;
			if (NGUITools.RandomRange(0, 1) == 0)
			{
				projectile = base.Fire(p_touchPosition.LerpByDistance(leftOffshootPosition, Random.Range(0.0f, 0.1f)), p_power, p_offset);
			}
			else
			{
				projectile = base.Fire(p_touchPosition.LerpByDistance(rightOffshootPosition, Random.Range(0.0f, 0.1f)), p_power, p_offset);
			}

			if (projectile != null)
			{
				didFire = true;
				projectile.HitSFX = Constants.Audio.SFX.Weapons.SS_WATER_SOAKER_HIT;
			}
		}

		if (didFire)
		{
			AudioManager.PlaySound(Constants.Audio.SFX.Weapons.SS_WATER_SOAKER_FIRE, false);
		}
		else
		{
			AudioManager.PlaySound(Constants.Audio.SFX.Weapons.NO_AMMO, false);
		}

		// Projectiles are not returned, so callers cannot act on the spray.
		return null;
	}
}
