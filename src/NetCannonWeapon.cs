/*
 * Fires one projectile through the base weapon, passing the partner flag on; it plays the net
 * cannon fire sound and sets the hit sound when a projectile comes back, or plays the no-ammo
 * sound when base.Fire returns null.
 */
using UnityEngine;

public class NetCannonWeapon : Weapon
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
		var projectile = base.Fire(p_touchPosition, p_power, p_offset, p_isPartner);

		if (projectile != null)
		{
			AudioManager.PlaySound(Constants.Audio.SFX.Weapons.NET_CANNON_FIRE, false);
			projectile.HitSFX = Constants.Audio.SFX.Weapons.NET_CANNON_HIT;
		}
		else
		{
			AudioManager.PlaySound(Constants.Audio.SFX.Weapons.NO_AMMO, false);
		}

		return projectile;
	}
}
