// Stand-in for UnityEngine's 2D physics (Unity engine is not on this machine): point tests, bodies moved by velocity and gravity, trigger enters from approximate shapes.
using System.Collections.Generic;

namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset = Vector2.zero;

        // Whether the world point is inside, honouring the object's position, rotation, scale and the offset.
        public abstract bool OverlapPoint(Vector2 point);

        // A world point on the collider's plane, in the object's own units, less the offset.
        internal Vector2 Local(Vector2 point)
        {
            return (Vector2)transform.InverseTransformPoint(new Vector3(point.x, point.y, transform.position.z)) - offset;
        }

        // The world box around the collider (its corners or points transformed).
        internal abstract void Bounds(out Vector2 min, out Vector2 max);

        internal static void Enclose(Transform t, IEnumerable<Vector2> points, out Vector2 min, out Vector2 max)
        {
            min = new Vector2(float.MaxValue, float.MaxValue);
            max = new Vector2(float.MinValue, float.MinValue);
            foreach (Vector2 p in points)
            {
                Vector3 w = t.TransformPoint(p);
                min = new Vector2(Mathf.Min(min.x, w.x), Mathf.Min(min.y, w.y));
                max = new Vector2(Mathf.Max(max.x, w.x), Mathf.Max(max.y, w.y));
            }
        }

        // The size of the object's sprite when there is one, else one unit.
        internal static void SpriteSize(Component c, out Vector2 size, out Vector2 center)
        {
            SpriteRenderer sr = c.GetComponent<SpriteRenderer>();
            bool has = sr != null && sr.sprite != null;
            size = has ? sr.sprite.size : Vector2.one;
            center = has ? sr.sprite.center : Vector2.zero;
        }
    }

    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        internal override void Added()
        {
            SpriteSize(this, out size, out offset);
        }

        public override bool OverlapPoint(Vector2 point)
        {
            Vector2 p = Local(point);
            return live && Mathf.Abs(p.x) <= size.x * 0.5f && Mathf.Abs(p.y) <= size.y * 0.5f;
        }

        internal override void Bounds(out Vector2 min, out Vector2 max)
        {
            Vector2 h = size * 0.5f;
            Enclose(transform, new Vector2[] { offset - h, offset + h, offset + new Vector2(h.x, -h.y), offset + new Vector2(-h.x, h.y) }, out min, out max);
        }
    }

    public sealed class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override void Added()
        {
            Vector2 size;
            SpriteSize(this, out size, out offset);
            radius = Mathf.Max(size.x, size.y) * 0.5f;
        }

        internal Vector2 Center { get { return transform.TransformPoint(offset); } }

        internal float WorldRadius
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y));
            }
        }

        public override bool OverlapPoint(Vector2 point)
        {
            return live && Vector2.Distance(point, Center) <= WorldRadius;
        }

        internal override void Bounds(out Vector2 min, out Vector2 max)
        {
            Vector2 r = new Vector2(WorldRadius, WorldRadius);
            min = Center - r;
            max = Center + r;
        }
    }

    // Paths of points in the object's units; added to an object with a sprite it outlines the sprite's box, else a unit box.
    public sealed class PolygonCollider2D : Collider2D
    {
        List<Vector2[]> paths = new List<Vector2[]>();

        internal override void Added()
        {
            Vector2 size, center;
            SpriteSize(this, out size, out center);
            Vector2 h = size * 0.5f;
            paths.Add(new Vector2[] { center + new Vector2(-h.x, -h.y), center + new Vector2(h.x, -h.y), center + h, center + new Vector2(-h.x, h.y) });
        }

        internal override void Cloned()
        {
            paths = new List<Vector2[]>(paths);
        }

        public int pathCount
        {
            get { return paths.Count; }
            set
            {
                while (paths.Count > value)
                {
                    paths.RemoveAt(paths.Count - 1);
                }
            }
        }

        public Vector2[] points
        {
            set
            {
                pathCount = 1;
                paths[0] = (Vector2[])value.Clone();
            }
        }

        // Even-odd rule over all paths.
        public override bool OverlapPoint(Vector2 point)
        {
            Vector2 p = Local(point);
            bool inside = false;
            foreach (Vector2[] path in paths)
            {
                for (int i = 0, j = path.Length - 1; i < path.Length; j = i++)
                {
                    Vector2 a = path[i], b = path[j];
                    if ((a.y > p.y) != (b.y > p.y) && p.x < (b.x - a.x) * (p.y - a.y) / (b.y - a.y) + a.x)
                    {
                        inside = !inside;
                    }
                }
            }
            return live && inside;
        }

        internal override void Bounds(out Vector2 min, out Vector2 max)
        {
            List<Vector2> all = new List<Vector2>();
            foreach (Vector2[] path in paths)
            {
                foreach (Vector2 v in path)
                {
                    all.Add(v + offset);
                }
            }
            Enclose(transform, all, out min, out max);
        }
    }

    // Mass 1, gravity scale 1.
    public sealed class Rigidbody2D : Component
    {
        Vector2 force = Vector2.zero;

        public Vector2 velocity = Vector2.zero;
        bool kinematic;

        // Taken out of physics control: switching it on stops the body, which then moves only as its transform is set.
        public bool isKinematic
        {
            get { return kinematic; }
            set
            {
                if (value && !kinematic)
                {
                    velocity = Vector2.zero;
                }
                kinematic = value;
            }
        }

        public void AddForce(Vector2 force)
        {
            this.force += force;
        }

        // One fixed step: a dynamic body takes gravity and the forces added since; any body moves by its velocity.
        internal void Step(float dt)
        {
            if (!isKinematic)
            {
                velocity += (Physics2D.gravity + force) * dt;
            }
            force = Vector2.zero;
            // No collision response follows: a body passes through solid colliders, where Unity
            // would stop or push it, and OnCollisionEnter2D is never sent.
            transform.position += (Vector3)(velocity * dt);
        }
    }

    public static class Physics2D
    {
        static HashSet<long> touching = new HashSet<long>();

        /// <summary>
        /// This is fixed and internal here; in Unity, Physics2D.gravity is a public property that
        /// scripts can set, with this same default.
        /// </summary>
        internal static readonly Vector2 gravity = new Vector2(0f, -9.81f);

        internal static void Reset()
        {
            touching = new HashSet<long>();
        }

        // The collider holding the point with the lowest z, as Unity orders them.
        public static Collider2D OverlapPoint(Vector2 point)
        {
            Collider2D best = null;
            foreach (Component c in EngineHost.AllComponents())
            {
                Collider2D col = c as Collider2D;
                if (col != null && col.OverlapPoint(point) && (best == null || col.transform.position.z < best.transform.position.z))
                {
                    best = col;
                }
            }
            return best;
        }

        static Rigidbody2D Body(Collider2D c)
        {
            for (Transform t = c.transform; t != null; t = t.parent)
            {
                Rigidbody2D rb = t.GetComponent<Rigidbody2D>();
                if (rb != null)
                {
                    return rb;
                }
            }
            return null;
        }

        static bool Touch(Collider2D a, Collider2D b)
        {
            CircleCollider2D ca = a as CircleCollider2D, cb = b as CircleCollider2D;
            if (ca != null && cb != null)
            {
                return Vector2.Distance(ca.Center, cb.Center) <= ca.WorldRadius + cb.WorldRadius;
            }
            if (cb != null)
            {
                return Touch(b, a);
            }
            Vector2 min, max;
            b.Bounds(out min, out max);
            if (ca != null)
            {
                Vector2 c = ca.Center;
                Vector2 near = new Vector2(Mathf.Clamp(c.x, min.x, max.x), Mathf.Clamp(c.y, min.y, max.y));
                return Vector2.Distance(c, near) <= ca.WorldRadius;
            }
            Vector2 amin, amax;
            a.Bounds(out amin, out amax);
            // Any pair without a circle is compared by world-aligned boxes around the shapes.
            // Rotated boxes and polygons can therefore count as touching here where Unity, which
            // tests the exact shapes, finds no overlap.
            return amin.x <= max.x && min.x <= amax.x && amin.y <= max.y && min.y <= amax.y;
        }

        // After the bodies move: OnTriggerEnter2D to both objects for each pair (one a trigger, one on a body) that starts to overlap.
        internal static void Step(float dt)
        {
            List<Collider2D> colliders = new List<Collider2D>();
            foreach (Component c in EngineHost.AllComponents())
            {
                Rigidbody2D rb = c as Rigidbody2D;
                if (rb != null && rb.live)
                {
                    rb.Step(dt);
                }
                Collider2D col = c as Collider2D;
                if (col != null)
                {
                    colliders.Add(col);
                }
            }
            HashSet<long> now = new HashSet<long>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Rigidbody2D ra = Body(a), rb = Body(b);
                    if (!a.live || !b.live || !(a.isTrigger || b.isTrigger) || (ra == null && rb == null) || ra == rb || !Touch(a, b))
                    {
                        continue;
                    }
                    long key = ((long)a.GetInstanceID() << 32) | (uint)b.GetInstanceID();
                    now.Add(key);
                    if (!touching.Contains(key))
                    {
                        // Only the enter message is sent. Unity also sends OnTriggerStay2D while
                        // the pair overlaps and OnTriggerExit2D when they part; this stub sends
                        // neither.
                        EngineHost.Send(a.gameObject, "OnTriggerEnter2D", b);
                        EngineHost.Send(b.gameObject, "OnTriggerEnter2D", a);
                    }
                }
            }
            touching = now;
        }
    }
}
