/*
 * Scatters a burst of projectiles sideways around the touch point, with the number decided by shot
 * power and upgrade level. Every shot is launched through base.Fire, and each projectile it
 * returns is given the hit sound. A single fire sound plays if any shot launched, otherwise the
 * no-ammo sound plays. Weapon data is parsed once into a static field that all instances share.
 */
using UnityEngine;

public class W2_WereWaterWeapon : Weapon {

	public W2_WereWaterWeapon()
	{
	}
	/// <summary>
	/// One copy for the whole class. Unity's Awake call fills it from the first instance's dataXML.
	/// </summary>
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
		bool shouldPlaySFX = false;

		// The forward vector starts at the player's shot origin, and all shots pass false as the
		// partner flag.
		Vector3 forwardVector = p_touchPosition - GameManager.PlayerShotStarting.position;

		// The cross product with world forward gives a sideways unit direction, so both side
		// points are one unit from the touch point.
		Vector3 side1 = p_touchPosition + (Vector3.Cross(forwardVector, Vector3.forward)).normalized;
		Vector3 side2 = p_touchPosition - (Vector3.Cross(forwardVector, Vector3.forward)).normalized;

		// Counts by tier: above UPGRADE_2_MINIMUM_POWER, 1, 6 or 9 for BASE, UPGRADE_1 and
		// UPGRADE_2. Above UPGRADE_1_MINIMUM_POWER, 1 for BASE and 6 for either upgrade. Otherwise
		// 1.
		if (p_power > Constants.Weapon.UPGRADE_2_MINIMUM_POWER) {
			if(UpgradeLevel() == Enums.WeaponUpgradeLevel.BASE) {
				// NO UPGRADES

				Projectile proj;
				// A random result of 0 aims toward side1 and anything else toward side2. The base
				// scatter distance is drawn from 0 to 0.1.
				if(NGUITools.RandomRange(0,1) == 0) {
					proj = base.Fire (Helpers.LerpByDistance(p_touchPosition, side1, Random.Range(0,0.1f)), p_power, p_offset, false);
				}
				else {
					proj = base.Fire (Helpers.LerpByDistance(p_touchPosition, side2, Random.Range(0,0.1f)), p_power, p_offset, false);
				}

				if(proj != null) {
					shouldPlaySFX = true;
					proj.HitSFX = Constants.Audio.SFX.Weapons.SS_WATER_SOAKER_HIT;
				}
			}
			else if(UpgradeLevel() == Enums.WeaponUpgradeLevel.UPGRADE_1) {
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
						proj.HitSFX = Constants.Audio.SFX.Weapons.SS_WATER_SOAKER_HIT;
					}
				}
			}
			else if(UpgradeLevel() == Enums.WeaponUpgradeLevel.UPGRADE_2) {
				// Each of the nine shots draws its own side and its own distance, from 0 up to
				// ShotRadius().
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
						proj.HitSFX = Constants.Audio.SFX.Weapons.SS_WATER_SOAKER_HIT;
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
					proj.HitSFX = Constants.Audio.SFX.Weapons.SS_WATER_SOAKER_HIT;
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
						proj.HitSFX = Constants.Audio.SFX.Weapons.SS_WATER_SOAKER_HIT;
					}
				}
			}
		}
		else {
			// Below the lower threshold the upgrade level is ignored, and one tightly scattered
			// shot is fired.
			Projectile proj;
			if(NGUITools.RandomRange(0,1) == 0) {
				proj = base.Fire (Helpers.LerpByDistance(p_touchPosition, side1, Random.Range(0,0.1f)), p_power, p_offset, false);
			}
			else {
				proj = base.Fire (Helpers.LerpByDistance(p_touchPosition, side2, Random.Range(0,0.1f)), p_power, p_offset, false);
			}

			if(proj != null) {
				shouldPlaySFX = true;
				proj.HitSFX = Constants.Audio.SFX.Weapons.SS_WATER_SOAKER_HIT;
			}
		}

		// A burst counts as fired if even one shot returned a projectile.
		if (shouldPlaySFX) { AudioManager.PlaySound (Constants.Audio.SFX.Weapons.SS_WATER_SOAKER_FIRE); }
		else { AudioManager.PlaySound (Constants.Audio.SFX.Weapons.NO_AMMO); }

		// This method hands back null in every path, including successful bursts.
		return null;


	}
}
