/*
 * Records which weapon and projectile caused an explosion, for code that handles the explosion
 * hit.
 */
using UnityEngine;

public class ExplosionHit : MonoBehaviour 
{
    public Weapon     FiredWeapon     { get; set; }
    public Projectile FiredProjectile { get; set; }
}
