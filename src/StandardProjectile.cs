/*
 * Adds nothing to Projectile and uses the base projectile behaviour unchanged.
 */
using UnityEngine;

public class StandardProjectile : Projectile 
{

}
