/*
 * Fires a single projectile through the base Weapon.Fire and forwards the partner flag. If a
 * projectile comes back, it plays the fire sound and sets the projectile's hit sound; a null
 * result plays the no-ammo sound.
 */
using UnityEngine;

public class W4_SwapGazookaWeapon : Weapon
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
        Projectile p = base.Fire(p_touchPosition, p_power, p_offset, p_isPartner);

        // Null from base.Fire is treated as an empty weapon.
        if (p != null)
        {
			AudioManager.PlaySound (Constants.Audio.SFX.Weapons.CARROT_FARTZOOKA_FIRE);
            p.HitSFX = Constants.Audio.SFX.Weapons.CARROT_FARTZOOKA_HIT;
        }
        else
            AudioManager.PlaySound(Constants.Audio.SFX.Weapons.NO_AMMO);

        // Unlike the spread weapons, returns the launched projectile or null.
        return p;
	}
}
