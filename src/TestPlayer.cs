/*
 * Turns the player's touch input into aiming, charging and firing. Pressing Fire1 starts a charge
 * unless the press hits a collider tagged "Pickup" or "UI", which is sent "Collected" instead.
 * While held, pickups under the finger are collected, the weapon turns toward the finger and power
 * grows up to the weapon's charge time. Releasing fires at the clamped finger position, using the
 * meter fraction as strength. Pausing, the game blocker or a loading background reset power to
 * zero.
 */
using UnityEngine;

public class TestPlayer : MonoBehaviour
{
	public UISlider powerMeter;
	public UISprite powerMeterBackground;

	private float _power;
	private bool _isCharging;
	
	private bool _applicationQuitting = false;

	public bool shouldFollowMouse = true;
	
	private int _runAgainCount = 5;

	private void OnApplicationQuit()
	{
		_applicationQuitting = true;
	}

	public void OnDisable()
	{
		if(_applicationQuitting) return;
		
		_power = 0;
		powerMeter.value = 0;
		
		_runAgainCount = 5;
	}
	
	public void OnEnable()
	{
		GameManager.PlayerSpriteAnimation.ResetToBeginning();
	}

	public void Update()
	{
		// Power is zeroed and input ignored while paused, while the blocker is active or while a
		// loading background texture is set.
		if(GameManager.IsPaused || SharedUIManager.Instance.gameBlocker.activeSelf || SharedUIManager.Instance.gameBackgroundLoading.mainTexture != null)
		{
			_power = 0f;
			powerMeter.value = Mathf.Clamp01(_power / WeaponManager.ActiveWeapon.ChargeTime());

			return;
		}
		
		if(_runAgainCount > 0)
		{
			--_runAgainCount;
		}
		
		powerMeter.value = Mathf.Clamp01(_power / WeaponManager.ActiveWeapon.ChargeTime());
		
		// Start shot charge if their right finger is down...
		if(Input.GetButtonDown("Fire1") && GUIUtility.hotControl == 0 && WeaponManager.PlayerReadyToFire)
		{
			// Start charge, or power-up based on what they tap...
			RaycastHit[] hits = Physics.RaycastAll(Camera.main.ScreenPointToRay(Input.mousePosition));
			
			_isCharging = true;
			_power = 0f;
			
			// If you're interacting with a power-up or cloud, you aren't charging a shot!
			for(int i = 0; i < hits.Length; ++i)
			{
				RaycastHit hit = hits[i];
				
				// Any Pickup or UI hit cancels the charge for this whole press.
				if(hit.collider.tag == "Pickup" || hit.collider.tag == "UI")
				{
					hit.collider.SendMessage("Collected", SendMessageOptions.DontRequireReceiver);
					
					_isCharging = false;
				}
			}
		}

		// If holding on pickup, it'll collect all while held down on...
		if(Input.GetButton("Fire1"))
		{
			RaycastHit[] hits = Physics.RaycastAll(Camera.main.ScreenPointToRay(Input.mousePosition));
			foreach(RaycastHit hit in hits)
			{
				if(hit.collider.tag == "Pickup")
					hit.collider.SendMessage("Collected", SendMessageOptions.DontRequireReceiver);
			}
		}
		
		// Wait until the game has started...
		if(!GameManager.GameStarted) return;
		
		if(_isCharging && shouldFollowMouse)
		{
			Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			float rotateZ = 0f;

			float shotAngleOffset = Mathf.Abs(Constants.Sprites.ShotStartingRotation.WEAPONS[WeaponManager.ShotStartingContstantsIndex]);
			
			if(LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM)
			{
				// Lakebottom keeps the target at x of at least -0.75 and Sunny Smiles at x of at
				// most 0.75, both with y between -1 and 1, before making it relative to the
				// weapon.
				pos = pos.ClampX(-0.75f, float.MaxValue);
				pos = pos.ClampY(-1f, 1f);
				pos -= GameManager.PlayerWeaponTransform.position;
				
				rotateZ = Mathf.Atan2(pos.y, pos.x) * Mathf.Rad2Deg + shotAngleOffset;
			}
			else if(LevelManager.DefendingCamp == Enums.Camp.SUNNY_SMILES)
			{
				pos = pos.ClampX(float.MinValue, 0.75f);
				pos = pos.ClampY(-1f, 1f);
				pos -= GameManager.PlayerWeaponTransform.position;
				
				// Adding 180 mirrors the angle for the left-facing camp, e.g. a 170 degree vector
				// with a 10 degree offset gives 340.
				rotateZ = Mathf.Atan2(pos.y, pos.x) * Mathf.Rad2Deg + 180f - shotAngleOffset;
			}

			// Limits rotation to about ±35 degrees: wrapped angles above 270 clamp into 325 to
			// 360, so 340 stays and 300 becomes 325.
			if(rotateZ > 270)
				rotateZ = Mathf.Clamp(rotateZ, 325, 360);
			else if(rotateZ < -35)
				rotateZ = -35;
			else if(rotateZ > 35) rotateZ = 35;
			
			GameManager.PlayerWeaponTransform.rotation = Quaternion.Euler(0f, 0f, rotateZ);
		}
		
		// Begin charging up for over-the-top shot!
		if(Input.GetButton("Fire1") && _isCharging && WeaponManager.PlayerReadyToFire && _power < WeaponManager.ActiveWeapon.ChargeTime()) _power += Time.deltaTime;
		
		// Release the shot and fire towards your finger.
		if(Input.GetButtonUp("Fire1") && _power > 0f && WeaponManager.PlayerReadyToFire)
		{
			// With no ammo the slot shows an alert, but Fire is still called.
			if(WeaponManager.ActiveWeapon.CurrentAmmo <= 0)
				WeaponManager.WeaponSlot(WeaponManager.ActiveWeaponType).NoAmmoAlert();
			
			Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

			if(LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM)
			{
				pos = pos.ClampX(-0.75f, float.MaxValue);
				pos = pos.ClampY(-1f, 1f);
				
				WeaponManager.Fire(pos, powerMeter.value);
			
			} else if(LevelManager.DefendingCamp == Enums.Camp.SUNNY_SMILES)
			{
				pos = pos.ClampX(float.MinValue, 0.75f);
				pos = pos.ClampY(-1f, 1f);
				
				WeaponManager.Fire(pos, powerMeter.value);
			}
			
			// The charge ends on release even when neither camp matches.
			_isCharging = false;
		}
	}
}
