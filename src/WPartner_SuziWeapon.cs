/*
 * Launches one HairSprayProjectile per shot, for the player or, through FirePartner, for the
 * partner, with ammo handled here rather than in base.Fire. The projectile receives the upgrade
 * level, a reference back to this weapon, a damage multiplier and its hit sound. Weapon data is
 * parsed once into a static field shared by all instances.
 */
using UnityEngine;

public class WPartner_SuziWeapon : Weapon {

	public WPartner_SuziWeapon()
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
	
	public override void FirePartner(Vector3 p_touchPosition, float p_power, Vector3 p_offset) {
		// The Projectile that Fire returns is discarded here.
		Fire (p_touchPosition, p_power, p_offset, true);
	}
	
	public override Projectile Fire(Vector3 p_touchPosition, float p_power, Vector3 p_offset, bool p_isPartner = false) {
		if (!HasInfiniteAmmo()) {
			if (CurrentAmmo <= 0) {
				AudioManager.PlaySound(Constants.Audio.SFX.Weapons.NO_AMMO);
				return null;
			}
			else {
				CurrentAmmo--;
			}
		}
		
		
		AudioManager.PlaySound (Constants.Audio.SFX.Weapons.TIARA_BOOMERANG_SUZI_FIRE);
		
		GameObject proj = CreateObject (p_touchPosition, p_offset, p_isPartner);
		// At power 1 or more, gravity is switched off on the projectile's rigidbody.
		if(p_power >= 1) {
			proj.GetComponent<Rigidbody>().useGravity = false;
		}
		
		Vector3 firstPowerVector;
		
		// The launch vector is built first so that both shot origins share one AddForce call.
		// Without gravity, power 0.3 is raised to 0.5.
		if(!p_isPartner)		
			firstPowerVector = (p_touchPosition + p_offset - GameManager.PlayerShotStarting.position).normalized * (Constants.Weapon.FIRE_POWER_MULTIPLIER * ((IsAffectedByGravity() ? p_power : Mathf.Clamp(p_power, 0.5f, 1)) * ShotSpeed()));
		else
			firstPowerVector = (p_touchPosition + p_offset - GameManager.PartnerShotStarting.position).normalized * (Constants.Weapon.FIRE_POWER_MULTIPLIER * ((IsAffectedByGravity() ? p_power : Mathf.Clamp(p_power, 0.5f, 1)) * ShotSpeed()));
		
		proj.GetComponent<Rigidbody>().AddForce (firstPowerVector);
		
		HairSprayProjectile hairSprayProj = proj.GetComponent<HairSprayProjectile> ();
		hairSprayProj.SetUpgradeLevel (UpgradeLevel());
		hairSprayProj.FiredFrom = this;
		// Power 1.5 gives damage 1, and power 0.1 gives 0.2.
		hairSprayProj.damageMultiplier = Mathf.Clamp (p_power, 0.2f, 1f);
		hairSprayProj.HitSFX = Constants.Audio.SFX.Weapons.TIARA_BOOMERANG_SUZI_HIT;
		
		return proj.GetComponent<Projectile>();
	}

}
