/*
 * A projectile that, once visible, spawns smaller drip projectiles every dripDelay seconds. The
 * number of drips follows the firing weapon's upgrade level, capped by this projectile's damage
 * multiplier. Each drip inherits the weapon, damage multiplier and hit sound and falls under
 * gravity.
 */
using UnityEngine;

public class DrippingProjectile : Projectile
{    
    public GameObject dripProjectile;

    public float dripDelay;
    public float spreadForce;
    public float downwardForce;

    private float dripDelayCounter;

    public override void OnBecameInvisible()
    {
        // Starting from float.MinValue means adding frame time can never reach dripDelay, so
        // nothing drips while the projectile is off screen.
        dripDelayCounter = float.MinValue;

        base.OnBecameInvisible();
    }

    public override void OnBecameVisible()
    {
        // Becoming visible restarts the countdown from zero.
        dripDelayCounter = 0;

        base.OnBecameVisible();
    }
    
    public override void Update()
    {
        if (_rigidbody == null)
        {
            _rigidbody = GetComponent<Rigidbody>();
        }

        dripDelayCounter += Time.deltaTime;
        if (dripDelayCounter >= dripDelay)
        {
            // The upgrade level's enum value is the drip count, which the damage checks below can
            // lower.
            int amountToDrip = (int)FiredFrom.UpgradeLevel();

            // this weapon does upgrades based on damage
            if (damageMultiplier < Constants.Weapon.UPGRADE_1_MINIMUM_POWER)
            {
                amountToDrip = 0;
            }
            else if (damageMultiplier < Constants.Weapon.UPGRADE_2_MINIMUM_POWER && amountToDrip == (int)Enums.WeaponUpgradeLevel.UPGRADE_2)
            {
                amountToDrip = (int)Enums.WeaponUpgradeLevel.UPGRADE_1;
            }

           // The counter resets only when at least one drip spawns, so with zero drips the delay
           // check stays true every frame.
           for (int index = 0; index < amountToDrip; ++index)
            {
                GameObject spawnedProjectile = Instantiate(dripProjectile, transform.position, transform.rotation);

                spawnedProjectile.transform.SetParentAndReset(GameManager.ProjectileContainer);

                // rotate by the correct amount
                spawnedProjectile.transform.localRotation = Quaternion.Euler(0, 
                                                                             0, 
                                                                             spawnedProjectile.transform.localRotation.z - 85);
                Rigidbody spawnedProjectileRigidbody = spawnedProjectile.GetComponent<Rigidbody>();

                // apply forces to make it look natural
                if (amountToDrip == (int)Enums.WeaponUpgradeLevel.UPGRADE_2)
                {
                    spawnedProjectileRigidbody.AddForce(spreadForce * (index == 0 ? -1 : 1), -downwardForce, 0, ForceMode.Acceleration);
                }

                spawnedProjectileRigidbody.useGravity = true;
            
                Projectile spawnedProjectileObj = spawnedProjectile.GetComponent<Projectile>();

                // setup all the propoer settings
                spawnedProjectileObj.FiredFrom = FiredFrom;
                spawnedProjectileObj.damageMultiplier = damageMultiplier;
                spawnedProjectileObj.HitSFX = HitSFX;

                dripDelayCounter = 0;
            }
        }

        base.Update();
    }
}
