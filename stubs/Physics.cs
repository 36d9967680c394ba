// Stand-in for the engine's physics (UnityEngine): axis-aligned box colliders on layers, rays,
// triggers, rigidbodies that move by their velocity, and a character controller. Plain but
// computed. Not the real engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
        internal virtual Vector3 Min => transform.position;
        internal virtual Vector3 Max => transform.position;
        internal Vector3 Closest(Vector3 p) => new Vector3(Math.Clamp(p.x, Min.x, Max.x), Math.Clamp(p.y, Min.y, Max.y), Math.Clamp(p.z, Min.z, Max.z));
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        /// <summary>
        /// Only position places the box; rotation and scale are ignored, unlike Unity's box
        /// collider, which turns and scales with its transform.
        /// </summary>
        internal override Vector3 Min => transform.position + center - size / 2;
        internal override Vector3 Max => transform.position + center + size / 2;
    }

    /// <summary>A box collider that the scripts move by speed.</summary>
    public class CharacterController : BoxCollider
    {
        /// <summary>
        /// A 1 by 2 by 1 box here; in Unity a character controller is a capsule.
        /// </summary>
        public CharacterController() { size = new Vector3(1, 2, 1); }
        public bool SimpleMove(Vector3 speed)
        {
            // Adds the whole speed, y included, with no gravity or collision, and always returns
            // true; Unity's SimpleMove ignores the y speed, applies gravity and returns whether
            // the controller is grounded.
            transform.position += speed * Time.deltaTime;
            return true;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;

        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
        {
            var d = transform.position - explosionPosition;
            float falloff = 1 - Math.Clamp(d.magnitude / explosionRadius, 0f, 1f);
            velocity += (d.normalized + Vector3.up * upwardsModifier * 0.1f).normalized * explosionForce * falloff / mass;
        }

        public Vector3 ClosestPointOnBounds(Vector3 position) => collider ? collider.Closest(position) : transform.position;
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public Collider collider;
        public Transform transform => collider.transform;
    }

    public struct ContactPoint
    {
        public Vector3 point, normal;
    }

    public class Collision
    {
        public ContactPoint[] contacts;
        public Collider collider;
    }

    public sealed class Physics
    {
        public const int DefaultRaycastLayers = ~4;
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        internal static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
        internal static HashSet<(Collider trigger, Collider other)> touching = new HashSet<(Collider, Collider)>();

        static List<Collider> All() => Host.Live().SelectMany(g => g.comps.OfType<Collider>()).Where(c => !c.destroyed).ToList();

        /// <summary>Entry distance of a ray into a box, or null; a ray that starts inside does not hit.</summary>
        static float? Enter(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out Vector3 normal)
        {
            float tin = float.NegativeInfinity, tout = float.PositiveInfinity;
            normal = Vector3.zero;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ds[i]) < 1e-9f)
                {
                    if (os[i] < lo[i] || os[i] > hi[i]) return null;
                    continue;
                }
                float a = (lo[i] - os[i]) / ds[i], b = (hi[i] - os[i]) / ds[i];
                if (a > b) (a, b) = (b, a);
                if (a > tin)
                {
                    tin = a;
                    var n = new float[3];
                    n[i] = -Math.Sign(ds[i]);
                    normal = new Vector3(n[0], n[1], n[2]);
                }
                tout = Math.Min(tout, b);
            }
            return tin >= 0 && tin <= tout ? tin : (float?)null;
        }

        static bool Cast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, int layerMask, Func<Collider, bool> skip = null)
        {
            hit = default;
            var d = direction.normalized;
            float best = distance;
            foreach (var c in All())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0 || (skip?.Invoke(c) ?? false)) continue;
                if (Enter(origin, d, c.Min, c.Max, out var n) is float t && t <= best)
                {
                    best = t;
                    hit = new RaycastHit { point = origin + d * t, normal = n, collider = c };
                }
            }
            return hit.collider is object;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask) =>
            Cast(origin, direction, out hitInfo, distance, layerMask);

        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo) => Linecast(start, end, out hitInfo, DefaultRaycastLayers);
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask) =>
            Cast(start, end - start, out hitInfo, (end - start).magnitude, layerMask);

        public static Collider[] OverlapSphere(Vector3 position, float radius) =>
            All().Where(c => (c.Closest(position) - position).magnitude <= radius).ToArray();

        public static void IgnoreCollision(Collider collider1, Collider collider2) => ignored.Add((collider1, collider2));

        static bool Overlap(Collider a, Collider b) =>
            a.Min.x <= b.Max.x && b.Min.x <= a.Max.x && a.Min.y <= b.Max.y && b.Min.y <= a.Max.y && a.Min.z <= b.Max.z && b.Min.z <= a.Max.z;

        /// <summary>Triggers answer only pairs where one side has a Rigidbody or is a CharacterController.</summary>
        static bool Moves(Collider c) => c.rigidbody || c is CharacterController;

        /// <summary>Moves the rigidbodies, sends OnCollisionEnter on contact, then the trigger messages.</summary>
        internal static void Step()
        {
            foreach (var rb in Host.Live().SelectMany(g => g.comps.OfType<Rigidbody>()).Where(r => !r.destroyed).ToList())
            {
                // Physics.gravity is never added to velocity here, unlike Unity, where a rigidbody
                // with gravity on falls.
                var move = rb.velocity * Time.deltaTime;
                var own = rb.collider;
                if (move.magnitude == 0) continue;
                if (own && !own.isTrigger)
                {
                    var half = (own.Max - own.Min) / 2;
                    var from = own.Min + half;
                    Collider hitCollider = null;
                    float best = move.magnitude;
                    Vector3 normal = default;
                    foreach (var c in All())
                    {
                        if (c == own || c.isTrigger || ignored.Contains((own, c)) || ignored.Contains((c, own))) continue;
                        if (Enter(from, move.normalized, c.Min - half, c.Max + half, out var n) is float t && t <= best)
                        { best = t; hitCollider = c; normal = n; }
                    }
                    if (hitCollider)
                    {
                        rb.transform.position += move.normalized * best;
                        rb.velocity = Vector3.zero;
                        var contact = new ContactPoint { point = hitCollider.Closest(from + move.normalized * best), normal = normal };
                        // Only OnCollisionEnter is sent, on each blocked step; Unity also sends
                        // OnCollisionStay and OnCollisionExit.
                        rb.gameObject.SendMessage("OnCollisionEnter", new Collision { contacts = new[] { contact }, collider = hitCollider }, SendMessageOptions.DontRequireReceiver);
                        hitCollider.gameObject.SendMessage("OnCollisionEnter", new Collision { contacts = new[] { new ContactPoint { point = contact.point, normal = -normal } }, collider = own }, SendMessageOptions.DontRequireReceiver);
                        continue;
                    }
                }
                rb.transform.position += move;
            }

            var all = All();
            var now = new HashSet<(Collider, Collider)>();
            foreach (var t in all.Where(c => c.isTrigger))
                foreach (var o in all)
                    if (o.gameObject != t.gameObject && (Moves(t) || Moves(o)) && Overlap(t, o))
                    {
                        now.Add((t, o));
                        // Only the trigger's own object gets the message; Unity sends trigger
                        // messages to both objects.
                        t.gameObject.SendMessage(touching.Contains((t, o)) ? "OnTriggerStay" : "OnTriggerEnter", o, SendMessageOptions.DontRequireReceiver);
                    }
            foreach (var (t, o) in touching.Where(p => !now.Contains(p) && p.Item1 && p.Item2).ToList())
                t.gameObject.SendMessage("OnTriggerExit", o, SendMessageOptions.DontRequireReceiver);
            touching = now;
        }
    }
}
