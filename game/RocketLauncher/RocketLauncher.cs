/*
 * Each Fire call launches a copy of projectile forward along this transform at initialSpeed,
 * limited by reloadTime and ammoCount.
 */
using UnityEngine;

[System.Serializable]
public class RocketLauncher : MonoBehaviour
{
    public Rigidbody projectile;
    public float initialSpeed;
    public float reloadTime;
    public int ammoCount;
    private float lastShot;

    public RocketLauncher()
    {
        initialSpeed = 20f;
        reloadTime = 0.5f;
        ammoCount = 20;
        // Starting at -10 lets the first shot fire immediately.
        lastShot = -10f;
    }

    public virtual void Fire()
    {
        if (Time.time > reloadTime + lastShot && ammoCount > 0)
        {
            var instantiatedProjectile = (Rigidbody)Instantiate(projectile, transform.position, transform.rotation);
            instantiatedProjectile.velocity = transform.TransformDirection(new Vector3(0, 0, initialSpeed));
            // Stops the new projectile from colliding with the shooter's root collider.
            Physics.IgnoreCollision(instantiatedProjectile.collider, transform.root.collider);
            lastShot = Time.time;
            ammoCount -= 1;
        }
    }
}
