/*
 * Fires a spray of projectiles scattered sideways around the touch point, with the count set by
 * shot power and upgrade level. Each shot goes through base.Fire, and every projectile that comes
 * back gets the hit sound. If any shot launched, one fire sound plays; otherwise the no-ammo sound
 * plays. Weapon data is parsed once into a static field shared by all instances.
 */
using UnityEngine;

public class LBWaterSoakerWeapon : Weapon
{

	public LBWaterSoakerWeapon()
	{
	}

	/// <summary>
	/// Shared by every instance. ReloadWeaponXML nulls it so that Awake parses it again.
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
		_data = null;
		Awake();
	}

	public override WeaponData GetData ()
	{
		return _data;
	}

	public override Projectile Fire (Vector3 p_touchPosition, float p_power, Vector3 p_offset, bool p_isPartner = false)
	{
		bool shouldPlaySFX = false;

		// Aim is measured from the player's shot start, and every shot below passes false for the
		// partner flag, so p_isPartner is not used here.
		Vector3 forwardVector = p_touchPosition - GameManager.PlayerShotStarting.position;

		// Crossing the aim with the world forward axis gives a direction perpendicular to both.
		// Once normalized, it puts side1 and side2 one unit to either side of the touch point.
		Vector3 side1 = p_touchPosition + (Vector3.Cross (forwardVector, Vector3.forward)).normalized;
		Vector3 side2 = p_touchPosition - (Vector3.Cross (forwardVector, Vector3.forward)).normalized;


		// The higher threshold is tested first. Above UPGRADE_2_MINIMUM_POWER, BASE fires 1 shot,
		// UPGRADE_1 fires 6 and UPGRADE_2 fires 9. Above UPGRADE_1_MINIMUM_POWER, BASE fires 1 and
		// either upgrade fires 6. Below both, 1 shot is fired.
		if (p_power > Constants.Weapon.UPGRADE_2_MINIMUM_POWER) {
			if(UpgradeLevel() == Enums.WeaponUpgradeLevel.BASE) {
				// NO UPGRADES
				
				Projectile proj;
				// A random pick of 0 sends the shot toward side1; any other result sends it toward
				// side2. BASE draws its scatter distance from 0 to 0.1, much tighter than the 0 to
				// ShotRadius() range used by the upgraded loops.
				if(NGUITools.RandomRange(0,1) == 0) {
					proj = base.Fire (Helpers.LerpByDistance(p_touchPosition, side1, Random.Range(0,0.1f)), p_power, p_offset, false);
				}
				else {
					proj = base.Fire (Helpers.LerpByDistance(p_touchPosition, side2, Random.Range(0,0.1f)), p_power, p_offset, false);
				}
				
				if(proj != null) {
					shouldPlaySFX = true;
					proj.HitSFX = Constants.Audio.SFX.Weapons.LB_WATER_SOAKER_HIT;
				}
			}
			else if(UpgradeLevel() == Enums.WeaponUpgradeLevel.UPGRADE_1) {
				// Each pellet draws its own side and distance, so several pellets can land on the
				// same side.
				for(int i = 0; i < 6; i++) {
					Projectile proj;
					if(NGUITools.RandomRange(0,1) == 0) {
						proj = base.Fire (Helpers.LerpByDistance(p_touchPosition, side1, Random.Range(0,ShotRadius())), p_power, p_offset, false);
					}
					else {
						proj = base.Fire (Helpers.LerpByDistance(p_touchPosition, side2, Random.Range(0,ShotRadius())), p_power, p_offset, false);
					}
					
					if(proj != null) {
						shouldPlaySFX = true;
						proj.HitSFX = Constants.Audio.SFX.Weapons.LB_WATER_SOAKER_HIT;
					}
				}
			}
			else if(UpgradeLevel() == Enums.WeaponUpgradeLevel.UPGRADE_2) {
				for(int i = 0; i < 9; i++) {
					Projectile proj;
					if(NGUITools.RandomRange(0,1) == 0) {
						proj = base.Fire (Helpers.LerpByDistance(p_touchPosition, side1, Random.Range(0,ShotRadius())), p_power, p_offset, false);
					}
					else {
						proj = base.Fire (Helpers.LerpByDistance(p_touchPosition, side2, Random.Range(0,ShotRadius())), p_power, p_offset, false);
					}
					
					if(proj != null) {
						shouldPlaySFX = true;
						proj.HitSFX = Constants.Audio.SFX.Weapons.LB_WATER_SOAKER_HIT;
					}
				}
			}
		}
		else if(p_power > Constants.Weapon.UPGRADE_1_MINIMUM_POWER) {
			if(UpgradeLevel() == Enums.WeaponUpgradeLevel.BASE) {
				// NO UPGRADES
				
				Projectile proj;
				if(NGUITools.RandomRange(0,1) == 0) {
					proj = base.Fire (Helpers.LerpByDistance(p_touchPosition, side1, Random.Range(0,0.1f)), p_power, p_offset, false);
				}
				else {
					proj = base.Fire (Helpers.LerpByDistance(p_touchPosition, side2, Random.Range(0,0.1f)), p_power, p_offset, false);
				}
				
				if(proj != null) {
					shouldPlaySFX = true;
					proj.HitSFX = Constants.Audio.SFX.Weapons.LB_WATER_SOAKER_HIT;
				}
			}
			else if(UpgradeLevel() == Enums.WeaponUpgradeLevel.UPGRADE_1 || UpgradeLevel() == Enums.WeaponUpgradeLevel.UPGRADE_2) {
				for(int i = 0; i < 6; i++) {
					Projectile proj;
					if(NGUITools.RandomRange(0,1) == 0) {
						proj = base.Fire (Helpers.LerpByDistance(p_touchPosition, side1, Random.Range(0,ShotRadius())), p_power, p_offset, false);
					}
					else {
						proj = base.Fire (Helpers.LerpByDistance(p_touchPosition, side2, Random.Range(0,ShotRadius())), p_power, p_offset, false);
					}
					
					if(proj != null) {
						shouldPlaySFX = true;
						proj.HitSFX = Constants.Audio.SFX.Weapons.LB_WATER_SOAKER_HIT;
					}
				}
			}
		}
		else {
			Projectile proj;
			if(NGUITools.RandomRange(0,1) == 0) {
				proj = base.Fire (Helpers.LerpByDistance(p_touchPosition, side1, Random.Range(0,0.1f)), p_power, p_offset, false);
			}
			else {
				proj = base.Fire (Helpers.LerpByDistance(p_touchPosition, side2, Random.Range(0,0.1f)), p_power, p_offset, false);
			}
			
			if(proj != null) {
				shouldPlaySFX = true;
				proj.HitSFX = Constants.Audio.SFX.Weapons.LB_WATER_SOAKER_HIT;
			}
		}

		// The flag is true once any base.Fire call returned a projectile, so a burst where only
		// some shots launched still plays the fire sound once.
		if (shouldPlaySFX) {
			AudioManager.PlaySound (Constants.Audio.SFX.Weapons.LB_WATER_SOAKER_FIRE);
		} else {
			AudioManager.PlaySound (Constants.Audio.SFX.Weapons.NO_AMMO);
		}

		// Null is returned even when pellets were fired. Callers get no projectile back, which is
		// why the hit sounds are set above.
		return null;

		
	}
}
