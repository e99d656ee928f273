/*
 * Runs the AI partner's automatic shots. After each shot it waits shotDelay seconds, then builds
 * power while an eligible enemy is present. Once power reaches a random threshold between minPower
 * and the partner weapon's charge time, it fires at the closest enemy and picks a new threshold.
 * WeaponManager.PartnerReadyToFire is the shared flag between the delay and charge phases.
 */
using UnityEngine;

public class TestPartner : MonoBehaviour
{
	public UISlider powerMeter;
	public UISprite powerMeterBackground;

	public float minPower;
	public float shotDelay;

	private float _shotDelayCounter;

	private float _powerToFire;
	
	private float _power;

	private bool _applicationQuitting = false;
	
	private void OnApplicationQuit()
	{
		_applicationQuitting = true;
	}

	public void OnDisable()
	{
		if(_applicationQuitting) return;
		
		_power = 0;
		// Clears the meter and hides it, matching OnEnable, which shows it again.
		powerMeter.value = 0;
		
		NGUITools.SetActive(powerMeter.gameObject, false);
	}

	public void OnEnable()
	{
		NGUITools.SetActive(powerMeter.gameObject, true);
		
		GameManager.PartnerSpriteAnimation.ResetToBeginning();
		GameManager.PartnerSprite.MakePixelPerfect();
	}

	/// <summary>
	/// Draws the first firing threshold; each later one is drawn after a shot.
	/// </summary>
	public void Awake() { _powerToFire = Random.Range(minPower, WeaponManager.PartnerWeapon.ChargeTime()); }
	
	public void Update()
	{
		if(GameManager.IsPaused) return;

		powerMeter.value = Mathf.Clamp01(_power / WeaponManager.PartnerWeapon.ChargeTime());

		// Determine if the player is Ready to Fire
		if(!WeaponManager.PartnerReadyToFire)
		{
			_shotDelayCounter += Time.deltaTime;
			
			if(_shotDelayCounter >= shotDelay)
			{
				WeaponManager.PartnerReadyToFire = true;
				
				// Power restarts from zero only when the post-shot delay ends.
				_power = 0f;
			}
			else return;
		}
		
		// Wait until player has enemies on-screen...
		if(GameManager.EnemyContainer.childCount > 0)
		{
			// Begin charging up for over-the-top shot!
			if(ClosestEnemy() != Vector3.zero && WeaponManager.PartnerReadyToFire)
			{
				if(_power < _powerToFire) _power += Time.deltaTime;
			}
		}
		
		if(GameManager.EnemyContainer.childCount > 0 && _power >= _powerToFire && WeaponManager.PartnerReadyToFire)
		{
			// Shot strength is the meter fraction, e.g. charge time 2 and threshold 1.5 give a
			// 0.75-strength shot.
			WeaponManager.FirePartner(ClosestEnemy(), powerMeter.value);
			_powerToFire = Random.Range(minPower, WeaponManager.PartnerWeapon.ChargeTime());
			
			_shotDelayCounter = 0f;
			WeaponManager.PartnerReadyToFire = false;
		}
	}
	
	public Vector3 ClosestEnemy()
	{
		// Get all enemies that are on-screen...
		Transform[] transforms = GameManager.EnemyContainer.GetComponentsInChildren<Transform>();
		
		int closestChild = -1;
		float closestDistance = float.MaxValue;
		
		// Starts at 1 because index 0 holds the container's own transform.
		for(int i = 1; i < transforms.Length; ++i)
		{
			// Only considers enemies beyond the shot origin: to the right when defending
			// Lakebottom, to the left for Sunny Smiles.
			if(!((LevelManager.DefendingCamp == Enums.Camp.LAKEBOTTOM && transforms[i].position.x > GameManager.PartnerShotStarting.position.x) ||
			   (LevelManager.DefendingCamp == Enums.Camp.SUNNY_SMILES && transforms[i].position.x < GameManager.PartnerShotStarting.position.x))) continue;
			
			float distance = Vector3.Distance(GameManager.PartnerShotStarting.position, transforms[i].position);
			
			// Skips targets within 0.6 units and keeps only instantiated clones with an enabled
			// collider.
			if (distance >= 0.6f && distance < closestDistance && transforms[i].name.Contains("(Clone)"))
			{
				Collider collider = transforms[i].GetComponent<Collider>();
				
				if(collider != null && collider.enabled)
				{
					closestDistance = distance;
					closestChild = i;
				}
			}
		}
		
		if(closestChild == -1) return Vector3.zero;
		
		return transforms[closestChild].position;
	}
}
