/*
 * Delegates firing to base.Fire and adds sounds. On success it plays the fire sound and sets the
 * projectile's hit sound; on a null result it plays the no-ammo sound. All instances share a
 * static copy of the weapon data, parsed once.
 */
using UnityEngine;

public class W4_TShirtTosserWeapon : Weapon {

	public W4_TShirtTosserWeapon()
	{
	}
	static WeaponData _data = null;
	void Awake() {
		if(_data == null) _data = new WeaponData(dataXML);
		CurrentAmmo = StartingAmmo ();
	}

	public void ReloadWeaponXML()
	{
		Debug.Log("ReloadWeaponXML: " + this.name);
		_data = null;
		Awake();
	}

	public override WeaponData GetData()
	{
		return _data;
	}
	
	public override Projectile Fire(Vector3 p_touchPosition, float p_power, Vector3 p_offset, bool p_isPartner = false) {
		Projectile proj = base.Fire(p_touchPosition, p_power, p_offset, p_isPartner);
		
		if(proj != null) {
			AudioManager.PlaySound (Constants.Audio.SFX.Weapons.TENNIS_BALL_BLASTER_FIRE);
			proj.HitSFX = Constants.Audio.SFX.Weapons.TENNIS_BALL_BLASTER_HIT;
		}
		else {
			AudioManager.PlaySound (Constants.Audio.SFX.Weapons.NO_AMMO);
		}
		
		return proj;
	}
}
