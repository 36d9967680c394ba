/*
 * Explodes once, when the object starts: each collider in explosionRadius that has a rigidbody is
 * pushed and sent ApplyDamage scaled by distance. Then any particle emitter bursts for half a
 * second, and the object is destroyed after explosionTime.
 */
using UnityEngine;

[System.Serializable]
public class Bomb : MonoBehaviour
{
    public float explosionRadius;
    public float explosionPower;
    public float explosionDamage;
    public float explosionTime;

    public Bomb()
    {
        explosionRadius = 5f;
        explosionPower = 10f;
        explosionDamage = 100f;
        explosionTime = 1f;
    }

    public virtual System.Collections.IEnumerator Start()
    {
        Vector3 explosionPosition = transform.position;
        Collider[] colliders = Physics.OverlapSphere(explosionPosition, explosionRadius);

        foreach (var collider in colliders)
        {
            if (!collider)
                continue;

            if (collider.rigidbody)
            {
                collider.rigidbody.AddExplosionForce(explosionPower, explosionPosition, explosionRadius, 3.0f);

                var closestPoint = collider.rigidbody.ClosestPointOnBounds(explosionPosition);
                var distance = Vector3.Distance(closestPoint, explosionPosition);
                // Damage falls off linearly from the closest bounds point: with radius 5 and
                // distance 2, this is 1 - 0.4 = 0.6, times 100 gives 60.
                var hitPoints = 1.0f - Mathf.Clamp01(distance / explosionRadius);
                hitPoints *= explosionDamage;
                collider.rigidbody.SendMessageUpwards("ApplyDamage", hitPoints, SendMessageOptions.DontRequireReceiver);
            }
        }

        if (particleEmitter)
        {
            particleEmitter.emit = true;
            yield return new WaitForSeconds(0.5f);
            particleEmitter.emit = false;
        }

        // With an emitter, this timer starts only after the 0.5 s wait.
        Destroy(gameObject, explosionTime);
    }
}
