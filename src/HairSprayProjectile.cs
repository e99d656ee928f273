/*
 * A hair spray projectile that acts through triggers. Touching the partner reverses its animation
 * and removes the spray; touching anything else spawns a chemical explosion there and damages any
 * enemy it touched.
 */
using UnityEngine;

public class HairSprayProjectile : Projectile
{
    /// <summary>
    /// Left empty so the base collision handling does not run, and every hit goes through
    /// OnTriggerEnter.
    /// </summary>
    public override void OnCollisionEnter(Collision p_other)
    {
    }

    public void OnTriggerEnter(Collider p_other)
    {
        if (p_other.gameObject.tag == "Partner")
        {
            GameManager.PartnerSpriteAnimation.PlayInReverse();

            Destroy(gameObject);
            return;
        }

        // create the chemical explosion, in a wrapper: DestroyBySpriteFrames destroys the parent in DayOfTheDread
        GameObject explosion = Instantiate(hitPrefab);
        explosion.transform.SetParentAndReset(new GameObject(hitPrefab.name).transform);
        explosion.transform.parent.SetParentAndReset(GameManager.ProjectileContainer);
        // The explosion is placed at the other object's position, not at a contact point.
        explosion.transform.position = p_other.transform.position;

        DestroyBySpriteFrames(explosion);

        // do the hit
        Enemy l_enemy = p_other.gameObject.GetComponent<Enemy>();
        // This handler does not destroy the spray on an enemy hit, so the spray can keep going and
        // hit more enemies.
        if (l_enemy != null)
        {
            l_enemy.Hit(FiredFrom, this);
        }
    }
}
