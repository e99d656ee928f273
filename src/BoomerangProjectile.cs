/*
 * A boomerang that damages enemies through triggers instead of collisions. The partner catches it,
 * which reverses the partner animation and destroys the boomerang; ReturnToShooter sends it back
 * after a delay.
 */
using UnityEngine;
using System.Collections;

public class BoomerangProjectile : Projectile 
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

        Enemy l_enemy = p_other.gameObject.GetComponent<Enemy>();
        if (l_enemy != null)
        {
            l_enemy.Hit(FiredFrom, this);
        }
    }

    public void ReturnToShooter(float p_delay, Vector3 p_force)
    {
        StartCoroutine(Return(p_delay, p_force));
    }

    private IEnumerator Return(float p_delay, Vector3 p_force)
    {
        yield return new WaitForSeconds(p_delay);

        // Passing false turns collision with the partner back on, so the returning boomerang can
        // reach the partner again.
        Physics.IgnoreCollision(_collider, GameManager.PartnerCollider, false);
        // Sends it back at double strength, e.g. a launch force of (10,0,0) returns as (-20,0,0).
        _rigidbody.AddForce(-p_force * 2f);
    }
}
