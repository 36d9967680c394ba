/*
 * Projectile that dies after timeOut seconds or on its first collision, where it spawns the
 * explosion prefab at the contact point, turned to the surface normal.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(Rigidbody))]
public class Rocket : MonoBehaviour
{
    public GameObject explosion;
    public float timeOut;

    public Rocket()
    {
        timeOut = 3f;
    }

    public virtual void Start()
    {
        Invoke("Kill", timeOut);
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        var contact = collision.contacts[0];
        var rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
        Instantiate(explosion, contact.point, rot);
        Kill();
    }

    public virtual void Kill()
    {
        var emitter = (ParticleEmitter)GetComponentInChildren(typeof(ParticleEmitter));
        if (emitter)
            emitter.emit = false;

        // Detached children are not destroyed with the rocket, so a child trail with emission
        // stopped can remain.
        transform.DetachChildren();
        Destroy(gameObject);
    }
}
