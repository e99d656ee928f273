/*
 * Launches one exploding projectile itself rather than through the base Weapon.Fire. It handles
 * ammo, the fire sound, the launch force and the explosion setup. FirePartner reuses this path
 * with the partner's shot origin.
 */
using UnityEngine;

public class WPartner_RosebudWeapon : Weapon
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

	public override void FirePartner(Vector3 p_touchPosition, float p_power, Vector3 p_offset)
	{
		Fire (p_touchPosition, p_power, p_offset, true); 
	}

	public override Projectile Fire (Vector3 p_touchPosition, float p_power, Vector3 p_offset, bool p_isPartner = false)
	{
        if (!HasInfiniteAmmo())
        {
            // An empty weapon returns null before any object is created, and ammo goes down only
            // once the check passes.
            if (CurrentAmmo <= 0)
            {
                AudioManager.PlaySound(Constants.Audio.SFX.Weapons.NO_AMMO);
                return null;
            }
            CurrentAmmo--;
        }
        AudioManager.PlaySound(Constants.Audio.SFX.Weapons.BAGGED_LUNCH_ROSEBUD_LA_FLEUR_FIRE);

		GameObject go = CreateObject (p_touchPosition, p_offset, p_isPartner);
        // Full power and above turns gravity off for this projectile.
        if (p_power >= 1f)
			go.GetComponent<Rigidbody>().useGravity = false;
		// Without gravity, power is clamped to the range 0.5 to 1, so a power of 0.3 launches as
		// 0.5.
		if(!p_isPartner)
			go.GetComponent<Rigidbody> ().AddForce ((p_touchPosition + p_offset - GameManager.PlayerShotStarting.position).normalized * (Constants.Weapon.FIRE_POWER_MULTIPLIER * ((IsAffectedByGravity () ? p_power : Mathf.Clamp (p_power, 0.5f, 1f)) * ShotSpeed ())));
		else
			go.GetComponent<Rigidbody> ().AddForce ((p_touchPosition + p_offset - GameManager.PartnerShotStarting.position).normalized * (Constants.Weapon.FIRE_POWER_MULTIPLIER * ((IsAffectedByGravity () ? p_power : Mathf.Clamp (p_power, 0.5f, 1f)) * ShotSpeed ())));

		ExplodingProjectile e = go.GetComponent<ExplodingProjectile> ();
		e.SetUpgradeLevel (UpgradeLevel ());
		e.FiredFrom = this;
		// A power of 0.1 still deals 0.2 of the damage, and powers above 1 are capped at 1.
		e.damageMultiplier = Mathf.Clamp (p_power, 0.2f, 1f);
        e.HitSFX = Constants.Audio.SFX.Weapons.BAGGED_LUNCH_ROSEBUD_LA_FLEUR_HIT;
        // The explosion scale follows the weapon's shot radius.
        e.ExplodeScale = ShotRadius();
		return go.GetComponent<Projectile> ();
	}



}
