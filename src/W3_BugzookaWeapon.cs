/*
 * Fires a single exploding projectile, doing its own ammo check, launch force and setup instead of
 * using base.Fire. It passes this weapon's upgrade level on to the projectile. Weapon data sits in
 * a static field parsed once for all instances.
 */
using UnityEngine;

public class W3_BugzookaWeapon : Weapon {

	public W3_BugzookaWeapon()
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
		// When out of ammo, the no-ammo sound plays and nothing spawns. Otherwise one round is
		// spent before spawning.
		if (!HasInfiniteAmmo()) {
			if (CurrentAmmo <= 0) {
				AudioManager.PlaySound(Constants.Audio.SFX.Weapons.NO_AMMO);
				return null;
			}
			else {
				CurrentAmmo--;
			}
		}
		
		
		AudioManager.PlaySound (Constants.Audio.SFX.Weapons.GUM_CANNON_FIRE);
		
		GameObject proj = CreateObject (p_touchPosition, p_offset, p_isPartner);
		if(p_power >= 1) {
			proj.GetComponent<Rigidbody>().useGravity = false;
		}
		
		if(!p_isPartner) {		
			// Force runs from the player or partner shot start to touch plus offset. Its size is
			// FIRE_POWER_MULTIPLIER × power × ShotSpeed(), with power held to 0.5–1 if gravity
			// does not apply.
			proj.GetComponent<Rigidbody>().AddForce ((p_touchPosition + p_offset - GameManager.PlayerShotStarting.position).normalized * (Constants.Weapon.FIRE_POWER_MULTIPLIER * ((IsAffectedByGravity() ? p_power : Mathf.Clamp(p_power, 0.5f, 1)) * ShotSpeed())));
		}
		else {
			proj.GetComponent<Rigidbody>().AddForce ((p_touchPosition + p_offset - GameManager.PartnerShotStarting.position).normalized * (Constants.Weapon.FIRE_POWER_MULTIPLIER * ((IsAffectedByGravity() ? p_power : Mathf.Clamp(p_power, 0.5f, 1)) * ShotSpeed())));
		}
		
		
		ExplodingProjectile explodingProj = proj.GetComponent<ExplodingProjectile>();
		// The upgrade level is set before the other fields. Damage scales with power, clamped to
		// 0.2–1.
		explodingProj.SetUpgradeLevel(UpgradeLevel());
		explodingProj.FiredFrom = this;
		explodingProj.damageMultiplier = Mathf.Clamp(p_power, 0.2f, 1f);
		explodingProj.HitSFX = Constants.Audio.SFX.Weapons.GUM_CANNON_HIT;
		explodingProj.IsSticky = false;
		explodingProj.ExplodeScale = ShotRadius();
		
		return proj.GetComponent<Projectile>();
	}
}
