/*
 * Fires a single sticky exploding gum projectile, spending ammo unless the weapon has infinite
 * ammo, launching it with a physics force and setting its damage, hit sound and explosion scale
 * from the power and weapon data.
 */
using UnityEngine;

public class GumCannonWeapon : Weapon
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
		_data = null;
		Awake();
	}

	public override WeaponData GetData()
	{
		return _data;
	}
	
	public override Projectile Fire(Vector3 p_touchPosition, float p_power, Vector3 p_offset, bool p_isPartner = false) 
	{
		if (!HasInfiniteAmmo())
		{
			if (CurrentAmmo <= 0)
			{
				AudioManager.PlaySound(Constants.Audio.SFX.Weapons.NO_AMMO, false);
				return null;
			}
			
			CurrentAmmo--;
		}

		AudioManager.PlaySound(Constants.Audio.SFX.Weapons.GUM_CANNON_FIRE, false);

		var proj = CreateObject(p_touchPosition, p_offset, p_isPartner);
		
		// Full power or more turns off gravity on the projectile's Rigidbody.
		if (p_power >= 1.0f)
		{
			proj.GetComponent<Rigidbody>().useGravity = false;
		}

		if (!p_isPartner)
		{
			// Force is the unit direction to touch plus offset, times FIRE_POWER_MULTIPLIER, times
			// ShotSpeed(), times power; weapons not affected by gravity clamp power to 0.5–1, so a
			// 0.3 charge pushes as 0.5.
			proj.GetComponent<Rigidbody>().AddForce((p_touchPosition + p_offset - GameManager.PlayerShotStarting.position).normalized * (Constants.Weapon.FIRE_POWER_MULTIPLIER * (IsAffectedByGravity() ? p_power : Mathf.Clamp(p_power, 0.5f, 1.0f)) * ShotSpeed()));
		}
		else
		{
			proj.GetComponent<Rigidbody>().AddForce((p_touchPosition + p_offset - GameManager.PartnerShotStarting.position).normalized * (Constants.Weapon.FIRE_POWER_MULTIPLIER * (IsAffectedByGravity() ? p_power : Mathf.Clamp(p_power, 0.5f, 1.0f)) * ShotSpeed()));
		}

		var projectile = proj.GetComponent<ExplodingProjectile>();
		projectile.FiredFrom = this;
		// Damage scales with power but never below 0.2 or above 1.
		projectile.damageMultiplier = Mathf.Clamp(p_power, 0.2f, 1.0f);
		projectile.HitSFX = Constants.Audio.SFX.Weapons.GUM_CANNON_HIT;
		projectile.IsSticky = true;
		projectile.ExplodeScale = ShotRadius();

		return proj.GetComponent<Projectile>();
	}
}
