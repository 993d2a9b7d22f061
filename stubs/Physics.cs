// Stand-in for the Unity engine's 2D physics (Physics2D, Rigidbody2D, colliders, LayerMask).
// No physics engine: bodies fall and move with no collision response; overlaps that begin send
// the trigger and collision messages; rays and circles are tested against circles and boxes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Steps bodies, then sends Enter messages to collider pairs that newly overlap; no body is
    /// ever turned, so FreezeRotation does nothing here, unlike Unity.
    /// </summary>
    [Flags]
    public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4, FreezePosition = 3, FreezeAll = 7 }

    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 linearVelocity;
        public float gravityScale = 1f;
        public float mass = 1f;
        public RigidbodyConstraints2D constraints;
        [NonSerialized] Vector2 force;

        public void AddForce(Vector2 f, ForceMode2D mode = ForceMode2D.Force)
        {
            if (mode == ForceMode2D.Impulse) linearVelocity += f / mass;
            else force += f;
        }

        internal void Step(float dt)
        {
            linearVelocity += (Physics2D.gravity * gravityScale + force / mass) * dt;
            force = Vector2.zero;
            if ((constraints & RigidbodyConstraints2D.FreezePositionX) != 0) linearVelocity.x = 0f;
            if ((constraints & RigidbodyConstraints2D.FreezePositionY) != 0) linearVelocity.y = 0f;
            transform.position += (Vector3)(linearVelocity * dt);
        }
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        /// <summary>
        /// Unlike Unity, shapes are centred on the transform's position with no offset and ignore
        /// its rotation and scale, so a box stays axis-aligned at its set size.
        /// </summary>
        internal Vector2 center => transform.position;

        // Distance from a point to the shape, 0 inside.
        internal abstract float Gap(Vector2 p);

        // Distance along a ray to the shape; infinity when it misses, 0 when it starts inside or on it.
        internal abstract float Cast(Vector2 origin, Vector2 direction);

        internal bool Overlaps(Collider2D other)
        {
            if (this is CircleCollider2D circle) return other.Gap(center) <= circle.radius;
            if (other is CircleCollider2D) return other.Overlaps(this);
            Vector2 a = ((BoxCollider2D)this).size, b = ((BoxCollider2D)other).size;
            return Mathf.Abs(center.x - other.center.x) <= (a.x + b.x) / 2f && Mathf.Abs(center.y - other.center.y) <= (a.y + b.y) / 2f;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override float Gap(Vector2 p) => MathF.Max((p - center).magnitude - radius, 0f);

        internal override float Cast(Vector2 origin, Vector2 direction)
        {
            Vector2 m = origin - center;
            float b = Vector2.Dot(m, direction), c = Vector2.Dot(m, m) - radius * radius, disc = b * b - c;
            return c <= 0f ? 0f : b > 0f || disc < 0f ? float.PositiveInfinity : -b - MathF.Sqrt(disc);
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);

        internal override float Gap(Vector2 p)
            => new Vector2(MathF.Max(Mathf.Abs(p.x - center.x) - size.x / 2f, 0f), MathF.Max(Mathf.Abs(p.y - center.y) - size.y / 2f, 0f)).magnitude;

        internal override float Cast(Vector2 origin, Vector2 direction)
        {
            float near = 0f, far = float.PositiveInfinity;
            if (!Slab(origin.x, direction.x, center.x, size.x, ref near, ref far)
                || !Slab(origin.y, direction.y, center.y, size.y, ref near, ref far)) return float.PositiveInfinity;
            return near;
        }

        static bool Slab(float o, float d, float c, float s, ref float near, ref float far)
        {
            float lo = c - s / 2f, hi = c + s / 2f;
            if (Mathf.Abs(d) < 1e-7f) return o >= lo && o <= hi;
            float t1 = (lo - o) / d, t2 = (hi - o) / d;
            near = MathF.Max(near, MathF.Min(t1, t2));
            far = MathF.Min(far, MathF.Max(t1, t2));
            return near <= far;
        }
    }

    public class Collision2D
    {
        public GameObject gameObject { get; }
        public Vector2 relativeVelocity { get; }

        internal Collision2D(GameObject other, Vector2 relativeVelocity)
        {
            gameObject = other;
            this.relativeVelocity = relativeVelocity;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public float distance;
    }

    public struct LayerMask
    {
        static readonly List<string> names = new List<string> { "Default" };
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };

        // A name gets the next layer number when it is first met.
        public static int NameToLayer(string layerName)
        {
            // Unity's NameToLayer returns -1 for a name not defined in the project; this stub
            // defines the name instead.
            if (!names.Contains(layerName)) names.Add(layerName);
            return names.IndexOf(layerName);
        }

        public static int GetMask(params string[] layerNames) => layerNames.Aggregate(0, (mask, n) => mask | 1 << NameToLayer(n));
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0f, -9.81f);
        internal static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        static List<Collider2D> Colliders(int layerMask = -1)
            => Engine.Live<Collider2D>().Where(c => c.enabled && (layerMask & 1 << c.gameObject.layer) != 0).ToList();

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
            => Colliders(layerMask).FirstOrDefault(c => c.Gap(point) <= radius);

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask = -1)
        {
            Vector2 d = direction.normalized;
            // A miss here leaves distance infinite; a missed Unity raycast has distance 0.
            var hit = new RaycastHit2D { distance = float.PositiveInfinity };
            foreach (Collider2D c in Colliders(layerMask))
            {
                float t = c.Cast(origin, d);
                if (t <= distance && t < hit.distance) hit = new RaycastHit2D { collider = c, point = origin + d * t, distance = t };
            }
            return hit;
        }

        // Moves the bodies, then sends a message for each pair of colliders that starts to overlap.
        internal static void Step(float dt)
        {
            if (dt <= 0f) return;
            foreach (Rigidbody2D body in Engine.Live<Rigidbody2D>()) body.Step(dt);
            List<Collider2D> all = Colliders();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Count; i++)
            {
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    if (a.gameObject == b.gameObject || !a.Overlaps(b)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    // Unity sends these messages only when one of the pair has a Rigidbody2D, and
                    // also sends Stay and Exit messages; this stub sends only Enter, with or
                    // without a body.
                    if (a.isTrigger || b.isTrigger)
                    {
                        Engine.SendToObject(a.gameObject, "OnTriggerEnter2D", b);
                        Engine.SendToObject(b.gameObject, "OnTriggerEnter2D", a);
                    }
                    else
                    {
                        Vector2 relative = Velocity(b) - Velocity(a);
                        Engine.SendToObject(a.gameObject, "OnCollisionEnter2D", new Collision2D(b.gameObject, relative));
                        Engine.SendToObject(b.gameObject, "OnCollisionEnter2D", new Collision2D(a.gameObject, Vector2.zero - relative));
                    }
                }
            }
            touching = now;
        }

        static Vector2 Velocity(Collider2D c) => c.GetComponent<Rigidbody2D>()?.linearVelocity ?? Vector2.zero;
    }
}
