/*
 * Fires through base.Fire and adds this weapon's sounds. A launched shot plays the fire sound and
 * its projectile gets the hit sound. A null result plays the no-ammo sound. Weapon data is parsed
 * once into a static field shared by all instances.
 */
using UnityEngine;

public class MudCannonWeapon : Weapon
{

	public MudCannonWeapon()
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
			AudioManager.PlaySound (Constants.Audio.SFX.Weapons.MUD_CANNON_FIRE);
			proj.HitSFX = Constants.Audio.SFX.Weapons.MUD_CANNON_HIT;
		} else {
			AudioManager.PlaySound (Constants.Audio.SFX.Weapons.NO_AMMO);
		}
		
		return proj;
	}
}
