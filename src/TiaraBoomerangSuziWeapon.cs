/*
 * Throws a boomerang projectile that is told to return, spending ammo unless the weapon has
 * infinite ammo. The same Fire path serves the player and, through FirePartner, the partner, which
 * differ only in the shot start point.
 */
using UnityEngine;

public class TiaraBoomerangSuziWeapon : Weapon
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
	
	public override void FirePartner(Vector3 p_touchPosition, float p_power, Vector3 p_offset)
	{
		// The returned projectile is dropped; partner shots are fired and forgotten.
		Fire(p_touchPosition, p_power, p_offset, true);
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

		AudioManager.PlaySound(Constants.Audio.SFX.Weapons.TIARA_BOOMERANG_SUZI_FIRE, false);

		var proj = CreateObject(p_touchPosition, p_offset, p_isPartner);

		// At power 1 or more gravity is off; the force below uses power clamped to 0.5–1 for
		// weapons not affected by gravity, so a 1.4 charge counts as 1.
		if (p_power >= 1.0f)
		{
			proj.GetComponent<Rigidbody>().useGravity = false;
		}
		
		Vector3 force;

		if (!p_isPartner)
		{
			force = (p_touchPosition + p_offset - GameManager.PlayerShotStarting.position).normalized * (Constants.Weapon.FIRE_POWER_MULTIPLIER * (IsAffectedByGravity() ? p_power : Mathf.Clamp(p_power, 0.5f, 1.0f)) * ShotSpeed());
		}
		else
		{
			force = (p_touchPosition + p_offset - GameManager.PartnerShotStarting.position).normalized * (Constants.Weapon.FIRE_POWER_MULTIPLIER * (IsAffectedByGravity() ? p_power : Mathf.Clamp(p_power, 0.5f, 1.0f)) * ShotSpeed());
		}

		proj.GetComponent<Rigidbody>().AddForce(force);
		
		var projectile = proj.GetComponent<BoomerangProjectile>();
		projectile.FiredFrom = this;
		projectile.damageMultiplier = Mathf.Clamp(p_power, 0.2f, 1.0f);
		projectile.HitSFX = Constants.Audio.SFX.Weapons.TIARA_BOOMERANG_SUZI_HIT;
		// Gets the same power and launch force vector that was applied above.
		projectile.ReturnToShooter(p_power, force);

		return proj.GetComponent<Projectile>();
	}

}
