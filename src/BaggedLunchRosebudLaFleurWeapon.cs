/*
 * Fires one exploding projectile per call, handling the ammo check, spawning, launch force and
 * projectile setup itself instead of calling base.Fire. Weapon data is parsed once into a static
 * field that every instance of the class shares. Each instance keeps its own ammo count, which
 * Awake sets. FirePartner sends partner shots through the same Fire with the partner flag set.
 */
using UnityEngine;

public class BaggedLunchRosebudLaFleurWeapon : Weapon
{

	public BaggedLunchRosebudLaFleurWeapon()
	{
	}

	/// <summary>
	/// Shared by every instance. Awake builds it only while it is null, so later instances reuse
	/// the first parse.
	/// </summary>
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
		// Clearing the field first makes Awake parse again from this instance's dataXML. Awake
		// also resets this instance's ammo to StartingAmmo().
		_data = null;
		Awake();
	}

	public override WeaponData GetData ()
	{
		return _data;
	}

	public override void FirePartner (Vector3 p_touchPosition, float p_power, Vector3 p_offset)
	{
		Fire (p_touchPosition, p_power, p_offset, true);
	}

	public override Projectile Fire (Vector3 p_touchPosition, float p_power, Vector3 p_offset, bool p_isPartner = false)
	{
		// One round is spent before the projectile exists. With infinite ammo the count is never
		// touched.
		if (!HasInfiniteAmmo ()) {
			if (CurrentAmmo <= 0) {
				AudioManager.PlaySound (Constants.Audio.SFX.Weapons.NO_AMMO);
				return null;
			} else {
				CurrentAmmo--;
			}
		}
		
		
		AudioManager.PlaySound (Constants.Audio.SFX.Weapons.BAGGED_LUNCH_ROSEBUD_LA_FLEUR_FIRE);
		
		GameObject proj = CreateObject (p_touchPosition, p_offset, p_isPartner);
		// At power 1 or more the projectile flies without gravity.
		if (p_power >= 1) {
			proj.GetComponent<Rigidbody>().useGravity = false;
		}
		
		
		if (!p_isPartner) {		
			// The force points from the shot start to touch plus offset. Its size is
			// FIRE_POWER_MULTIPLIER × power × ShotSpeed(), but without gravity power is held to
			// 0.5–1. For example, power 0.3 acts as 0.5.
			proj.GetComponent<Rigidbody>().AddForce ((p_touchPosition + p_offset - GameManager.PlayerShotStarting.position).normalized * (Constants.Weapon.FIRE_POWER_MULTIPLIER * ((IsAffectedByGravity () ? p_power : Mathf.Clamp (p_power, 0.5f, 1)) * ShotSpeed ())));
		} else {
			proj.GetComponent<Rigidbody>().AddForce ((p_touchPosition + p_offset - GameManager.PartnerShotStarting.position).normalized * (Constants.Weapon.FIRE_POWER_MULTIPLIER * ((IsAffectedByGravity () ? p_power : Mathf.Clamp (p_power, 0.5f, 1)) * ShotSpeed ())));
		}

		ExplodingProjectile explodingProj = proj.GetComponent<ExplodingProjectile> ();
		explodingProj.FiredFrom = this;
		// Damage follows power, kept between 0.2 and 1. Power 0.1 gives 0.2 and power 1.4 gives 1.
		explodingProj.damageMultiplier = Mathf.Clamp (p_power, 0.2f, 1f);
		explodingProj.HitSFX = Constants.Audio.SFX.Weapons.BAGGED_LUNCH_ROSEBUD_LA_FLEUR_HIT;
		explodingProj.ExplodeScale = ShotRadius ();
		
		return proj.GetComponent<Projectile> ();
	}
}
