/*
 * Fires one to five projectiles in a fixed fan around the touch point, with the count chosen by
 * shot power and upgrade level. Each shot goes through base.Fire, which decides whether it
 * launches. Every returned projectile gets the hit sound. The fire sound plays once if any shot
 * launched; otherwise the no-ammo sound plays. Weapon data is parsed once into a static field
 * shared by all instances.
 */
using UnityEngine;

public class MarshmallowSlingshotWeapon : Weapon
{

	public MarshmallowSlingshotWeapon()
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
		bool shouldPlaySFX = false;

		Vector3 forwardVector = p_touchPosition - GameManager.PlayerShotStarting.position;

		// side1 and side2 lie one unit on either side of the touch point, across the aim. The
		// offset is perpendicular to both the aim and the world forward axis.
		Vector3 side1 = p_touchPosition + (Vector3.Cross (forwardVector, Vector3.forward)).normalized;
		Vector3 side2 = p_touchPosition - (Vector3.Cross (forwardVector, Vector3.forward)).normalized;

		// Above UPGRADE_2_MINIMUM_POWER, BASE fires 1 shot, UPGRADE_1 fires 3 and UPGRADE_2 fires
		// 5. Above UPGRADE_1_MINIMUM_POWER, BASE fires 1 and either upgrade fires 3. Below both, 1
		// shot is fired.
		if (p_power > Constants.Weapon.UPGRADE_2_MINIMUM_POWER) {
			if (UpgradeLevel () == Enums.WeaponUpgradeLevel.BASE) {
				// NO UPGRADES
				
				Projectile proj = base.Fire (p_touchPosition, p_power, p_offset, false);
					
				if (proj != null) {
					shouldPlaySFX = true;
					proj.HitSFX = Constants.Audio.SFX.Weapons.MARSHMALLOW_SLINGSHOT_HIT;
				}
			} else if (UpgradeLevel () == Enums.WeaponUpgradeLevel.UPGRADE_1) {
				// The list keeps every result, including nulls from shots that did not launch. The
				// loop below skips those nulls.
				BetterList<Projectile> projs = new BetterList<Projectile> ();
				projs.Add (base.Fire (p_touchPosition, p_power, p_offset, false));
				// Side shots use a fixed distance of half ShotRadius(), so a ShotRadius() of 2
				// passes 1 toward each side.
				projs.Add (base.Fire (Helpers.LerpByDistance (p_touchPosition, side1, ShotRadius () / 2), p_power, p_offset, false));
				projs.Add (base.Fire (Helpers.LerpByDistance (p_touchPosition, side2, ShotRadius () / 2), p_power, p_offset, false));
					
				foreach (Projectile proj in projs) {
					if (proj != null) {
						shouldPlaySFX = true;
						proj.HitSFX = Constants.Audio.SFX.Weapons.MARSHMALLOW_SLINGSHOT_HIT;
					}
				}
			} else if (UpgradeLevel () == Enums.WeaponUpgradeLevel.UPGRADE_2) {
				BetterList<Projectile> projs = new BetterList<Projectile> ();
				projs.Add (base.Fire (p_touchPosition, p_power, p_offset, false));
				projs.Add (base.Fire (Helpers.LerpByDistance (p_touchPosition, side1, ShotRadius () / 2), p_power, p_offset, false));
				projs.Add (base.Fire (Helpers.LerpByDistance (p_touchPosition, side2, ShotRadius () / 2), p_power, p_offset, false));
				// The outer pair uses the full ShotRadius(). With ShotRadius() of 2, the five
				// shots sit at 0, at 1 each side and at 2 each side.
				projs.Add (base.Fire (Helpers.LerpByDistance (p_touchPosition, side1, ShotRadius ()), p_power, p_offset, false));
				projs.Add (base.Fire (Helpers.LerpByDistance (p_touchPosition, side2, ShotRadius ()), p_power, p_offset, false));
					
				foreach (Projectile proj in projs) {
					if (proj != null) {
						shouldPlaySFX = true;
						proj.HitSFX = Constants.Audio.SFX.Weapons.MARSHMALLOW_SLINGSHOT_HIT;
					}
				}
			}
		} else if (p_power > Constants.Weapon.UPGRADE_1_MINIMUM_POWER) {
			if (UpgradeLevel () == Enums.WeaponUpgradeLevel.BASE) {
				// NO UPGRADES
				
				Projectile proj = base.Fire (p_touchPosition, p_power, p_offset, false);
					
				if (proj != null) {
					shouldPlaySFX = true;
					proj.HitSFX = Constants.Audio.SFX.Weapons.MARSHMALLOW_SLINGSHOT_HIT;
				}
			} else if (UpgradeLevel () == Enums.WeaponUpgradeLevel.UPGRADE_1 || UpgradeLevel () == Enums.WeaponUpgradeLevel.UPGRADE_2) {
				BetterList<Projectile> projs = new BetterList<Projectile> ();
				projs.Add (base.Fire (p_touchPosition, p_power, p_offset, false));
				projs.Add (base.Fire (Helpers.LerpByDistance (p_touchPosition, side1, ShotRadius () / 2), p_power, p_offset, false));
				projs.Add (base.Fire (Helpers.LerpByDistance (p_touchPosition, side2, ShotRadius () / 2), p_power, p_offset, false));
					
				foreach (Projectile proj in projs) {
					if (proj != null) {
						shouldPlaySFX = true;
						proj.HitSFX = Constants.Audio.SFX.Weapons.MARSHMALLOW_SLINGSHOT_HIT;
					}
				}
			}
		} else {
			// Low power always fires one centered shot, whatever the upgrade level.
			Projectile proj = base.Fire (p_touchPosition, p_power, p_offset, false);
				
			if (proj != null) {
				shouldPlaySFX = true;
				proj.HitSFX = Constants.Audio.SFX.Weapons.MARSHMALLOW_SLINGSHOT_HIT;
			}
		}

		if (shouldPlaySFX) {
			AudioManager.PlaySound (Constants.Audio.SFX.Weapons.MARSHMALLOW_SLINGSHOT_FIRE);
		} else {
			AudioManager.PlaySound (Constants.Audio.SFX.Weapons.NO_AMMO);
		}

		// Null is returned whether or not any shot launched.
		return null;
		
	}
}
