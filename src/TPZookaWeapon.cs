/*
 * Passes the shot to base.Fire and layers this weapon's audio on top. A returned projectile
 * triggers the fire sound and is given the hit sound; null triggers the no-ammo sound. The static
 * weapon data is parsed once for all instances.
 */
using UnityEngine;

public class TPZookaWeapon : Weapon
{

	public TPZookaWeapon()
	{
	}

	static WeaponData _data = null;
	public void Awake()
	{
		if (_data == null)
			_data = new WeaponData (dataXML);
		CurrentAmmo = StartingAmmo ();
	}

	public void ReloadWeaponXML()
	{
		Debug.Log("ReloadWeaponXML: " + this.name);
		_data = null;
		Awake();
	}

	public override WeaponData GetData ()
	{
		return _data;
	}

	public override Projectile Fire (Vector3 p_touchPosition, float p_power, Vector3 p_offset, bool p_isPartner = false)
	{
		Projectile proj = base.Fire (p_touchPosition, p_power, p_offset, p_isPartner);
			
		if (proj != null) {
			AudioManager.PlaySound (Constants.Audio.SFX.Weapons.TPZOOKA_FIRE);
			proj.HitSFX = Constants.Audio.SFX.Weapons.TPZOOKA_HIT;
		} else {
			AudioManager.PlaySound (Constants.Audio.SFX.Weapons.NO_AMMO);
		}
			
		return proj;
	}
}
