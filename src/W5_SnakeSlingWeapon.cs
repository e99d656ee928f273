/*
 * Fires one projectile through the base Weapon.Fire, forwarding the partner flag. A launched
 * projectile triggers the fire sound and gets its hit sound. Null means no shot and plays the
 * no-ammo sound.
 */
using UnityEngine;

public class W5_SnakeSlingWeapon : Weapon
{
	
	private static WeaponData _data = null;
	
	public void Awake()
	{
        if (_data == null) _data = new WeaponData(this.dataXML);
		CurrentAmmo = StartingAmmo ();
	}

    public void ReloadWeaponXML() 
    {
        Debug.Log("ReloadWeaponXML: " + name);
        _data = null;
		Awake();
    }

	public override WeaponData GetData ()
	{
		return _data;
	}

	public override Projectile Fire (Vector3 p_touchPosition, float p_power, Vector3 p_offset, bool p_isPartner = false)
	{
		// The caller receives this projectile directly.
		Projectile p = base.Fire (p_touchPosition, p_power, p_offset, p_isPartner);

		if (p != null) {
			AudioManager.PlaySound (Constants.Audio.SFX.Weapons.TPZOOKA_FIRE);
            p.HitSFX = Constants.Audio.SFX.Weapons.TPZOOKA_HIT;
        }
        else
            AudioManager.PlaySound(Constants.Audio.SFX.Weapons.NO_AMMO);
		return p;
	}
}
