// Stand-in for Unity's physics (UnityEngine.Physics): colliders, overlap and ray queries, trigger and collision messages, layers.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A shape in world space: a capsule (segment a-b, radius r; a sphere when a == b) or an oriented box.</summary>
    internal struct Shape
    {
        public bool isBox;
        public Vector3 a, b;
        public float r;
        public Vector3 center;
        public Vector3 ax, ay, az;
        public Vector3 extents;
    }

    public abstract class Collider : Component
    {
        [SerializeField] bool m_IsTrigger;

        public bool isTrigger
        {
            get { return m_IsTrigger; }
            set { m_IsTrigger = value; }
        }

        internal abstract Shape GetShape();

        internal Vector3 WorldPoint(Vector3 local)
        {
            // The transform's scale is ignored, so radius, height and size stay at their set
            // values; Unity scales colliders by the transform's lossy scale.
            return transform.position + transform.rotation * local;
        }

        internal bool IsLive
        {
            // Colliders have no enabled flag here, so any collider on an active, undestroyed scene
            // object counts; Unity also skips a collider whose enabled is false.
            get { return !IsDestroyed && gameObject != null && gameObject.activeInHierarchy && !gameObject.IsAssetObject; }
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;

        internal override Shape GetShape()
        {
            Vector3 c = WorldPoint(center);
            return new Shape { a = c, b = c, r = radius };
        }
    }

    /// <summary>A capsule along its local axis (direction 0 = X, 1 = Y, 2 = Z); height includes both caps.</summary>
    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2f;
        public int direction = 1;

        internal override Shape GetShape()
        {
            Vector3 axis = direction == 0 ? Vector3.right : direction == 2 ? Vector3.forward : Vector3.up;
            float half = Math.Max(0f, height * 0.5f - radius);
            return new Shape { a = WorldPoint(center - axis * half), b = WorldPoint(center + axis * half), r = radius };
        }
    }

    /// <summary>A box oriented by its transform's rotation.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override Shape GetShape()
        {
            Quaternion q = transform.rotation;
            return new Shape
            {
                isBox = true,
                center = WorldPoint(center),
                ax = q * Vector3.right,
                ay = q * Vector3.up,
                az = q * Vector3.forward,
                extents = new Vector3(Math.Abs(size.x) * 0.5f, Math.Abs(size.y) * 0.5f, Math.Abs(size.z) * 0.5f)
            };
        }
    }

    /// <summary>What OnCollisionEnter receives: the other object.</summary>
    public class Collision
    {
        /// <summary>
        /// Only the other collider is kept, whereas Unity's Collision also carries contact points,
        /// relative velocity and the rigidbody.
        /// </summary>
        readonly Collider m_Collider;

        public Collision(Collider other) { m_Collider = other; }

        public GameObject gameObject { get { return m_Collider != null ? m_Collider.gameObject : null; } }
    }

    public struct RaycastHit
    {
        /// <summary>
        /// Only the collider is recorded, whereas Unity also fills in the hit point, normal and
        /// distance.
        /// </summary>
        internal Collider m_Collider;

        public Transform transform { get { return m_Collider != null ? m_Collider.transform : null; } }
    }

    /// <summary>A set of layers as bits; layer names are Unity's built-in ones plus those the host registers.</summary>
    [Serializable]
    public struct LayerMask
    {
        static readonly Dictionary<int, string> names = new Dictionary<int, string>
        {
            { 0, "Default" }, { 1, "TransparentFX" }, { 2, "Ignore Raycast" }, { 4, "Water" }, { 5, "UI" }
        };

        [SerializeField] int m_Mask;

        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }

        public static implicit operator LayerMask(int intVal) { return new LayerMask { m_Mask = intVal }; }

        /// <summary>Host: name a layer (0..31), as the project settings do.</summary>
        public static void Register(int layer, string layerName)
        {
            if (layer < 0 || layer > 31)
            {
                throw new ArgumentOutOfRangeException("layer");
            }
            names[layer] = layerName;
        }

        /// <summary>The layer's index, or -1 for an unknown name.</summary>
        public static int NameToLayer(string layerName)
        {
            foreach (KeyValuePair<int, string> kv in names)
            {
                if (kv.Value == layerName)
                {
                    return kv.Key;
                }
            }
            return -1;
        }

        /// <summary>The layer's name, or "" if it has none.</summary>
        public static string LayerToName(int layer)
        {
            string n;
            return names.TryGetValue(layer, out n) ? n : "";
        }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        // Pairs that overlapped at the last Simulate, by collider identity.
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>(PairComparer.Instance);

        // Unordered pairs, compared by reference (a destroyed collider must not equal another one).
        sealed class PairComparer : IEqualityComparer<(Collider, Collider)>
        {
            public static readonly PairComparer Instance = new PairComparer();

            public bool Equals((Collider, Collider) x, (Collider, Collider) y)
            {
                return (ReferenceEquals(x.Item1, y.Item1) && ReferenceEquals(x.Item2, y.Item2))
                    || (ReferenceEquals(x.Item1, y.Item2) && ReferenceEquals(x.Item2, y.Item1));
            }

            public int GetHashCode((Collider, Collider) p)
            {
                return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(p.Item1)
                    ^ System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(p.Item2);
            }
        }

        /// <summary>Every live collider in the loaded scenes, in hierarchy order.</summary>
        static List<Collider> LiveColliders()
        {
            List<Collider> list = new List<Collider>();
            foreach (GameObject root in Engine.Roots)
            {
                foreach (Collider c in root.GetComponentsInChildren<Collider>())
                {
                    if (c.IsLive)
                    {
                        list.Add(c);
                    }
                }
            }
            return list;
        }

        static bool InMask(Collider c, int layerMask)
        {
            int layer = c.gameObject.layer;
            return layer >= 0 && layer < 32 && (layerMask & (1 << layer)) != 0;
        }

        /// <summary>Colliders that touch the sphere, on the mask's layers.</summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            Shape probe = new Shape { a = position, b = position, r = radius };
            List<Collider> found = new List<Collider>();
            foreach (Collider c in LiveColliders())
            {
                if (InMask(c, layerMask) && Overlap(probe, c.GetShape()))
                {
                    found.Add(c);
                }
            }
            return found.ToArray();
        }

        /// <summary>The nearest collider that the ray enters (not one that contains the origin).</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            return Cast(origin, 0f, direction, out hitInfo, Mathf.Infinity, DefaultRaycastLayers);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            return Cast(origin, 0f, direction, out hitInfo, maxDistance, DefaultRaycastLayers);
        }

        /// <summary>The nearest collider that a sphere moving along the ray touches (not one it overlaps at the start).</summary>
        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            return Cast(origin, radius, direction, out hitInfo, maxDistance, layerMask);
        }

        static bool Cast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            float len = direction.magnitude;
            if (len < 1e-6f)
            {
                return false;
            }
            Vector3 d = direction / len;
            float best = maxDistance;
            bool any = false;
            foreach (Collider c in LiveColliders())
            {
                if (!InMask(c, layerMask))
                {
                    continue;
                }
                Shape s = c.GetShape();
                // For a sphere cast against a box, the radius is added to the extents with square
                // edges, so near edges and corners the hit can come earlier than in Unity, which
                // rounds them.
                float t = s.isBox ? RayBox(origin, d, s, radius) : RayCapsule(origin, d, s.a, s.b, s.r + radius);
                if (t >= 0f && t <= best)
                {
                    best = t;
                    any = true;
                    hitInfo = new RaycastHit { m_Collider = c };
                }
            }
            return any;
        }

        /// <summary>Called by the engine after Update: OnTriggerEnter / OnCollisionEnter for pairs that started to overlap.</summary>
        internal static void Simulate()
        {
            // This runs once per frame after Update, needs no Rigidbody and sends only Enter
            // messages; Unity steps physics at the fixed timestep before Update, needs a Rigidbody
            // on at least one side (a non-kinematic one for collision messages) and also sends
            // Stay and Exit messages.
            List<Collider> live = LiveColliders();
            List<Shape> shapes = new List<Shape>(live.Count);
            foreach (Collider c in live)
            {
                shapes.Add(c.GetShape());
            }
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>(PairComparer.Instance);
            List<(Collider, Collider)> started = new List<(Collider, Collider)>();
            for (int i = 0; i < live.Count; i++)
            {
                for (int j = i + 1; j < live.Count; j++)
                {
                    // Colliders on the same GameObject never pair, but any two others can, because
                    // no Rigidbody or layer collision matrix is checked as Unity does.
                    if (live[i].gameObject == live[j].gameObject || !Overlap(shapes[i], shapes[j]))
                    {
                        continue;
                    }
                    (Collider, Collider) pair = (live[i], live[j]);
                    now.Add(pair);
                    if (!touching.Contains(pair))
                    {
                        started.Add((live[i], live[j]));
                    }
                }
            }
            touching = now;
            foreach ((Collider a, Collider b) in started)
            {
                if (a.isTrigger || b.isTrigger)
                {
                    Send(a.gameObject, "OnTriggerEnter", b);
                    Send(b.gameObject, "OnTriggerEnter", a);
                }
                else
                {
                    Send(a.gameObject, "OnCollisionEnter", new Collision(b));
                    Send(b.gameObject, "OnCollisionEnter", new Collision(a));
                }
            }
        }

        // The message goes to every behaviour on the object, enabled or not, as Unity sends it.
        static void Send(GameObject go, string method, object arg)
        {
            if (go == null)
            {
                return;
            }
            foreach (Behaviour b in go.GetComponents<Behaviour>())
            {
                if (!b.IsDestroyed)
                {
                    Engine.Invoke(b, method, arg);
                }
            }
        }

        #region Geometry

        static bool Overlap(Shape p, Shape q)
        {
            if (!p.isBox && !q.isBox)
            {
                Vector3 c1, c2;
                ClosestSegmentSegment(p.a, p.b, q.a, q.b, out c1, out c2);
                float rr = p.r + q.r;
                return (c1 - c2).sqrMagnitude <= rr * rr;
            }
            if (p.isBox && q.isBox)
            {
                return BoxBox(p, q);
            }
            Shape box = p.isBox ? p : q;
            Shape cap = p.isBox ? q : p;
            return SegmentBoxDistance(cap.a, cap.b, box) <= cap.r;
        }

        static Vector3 ClosestOnSegment(Vector3 a, Vector3 b, Vector3 p)
        {
            Vector3 ab = b - a;
            float len2 = ab.sqrMagnitude;
            if (len2 < 1e-12f)
            {
                return a;
            }
            float t = Mathf.Clamp01(Vector3.Dot(p - a, ab) / len2);
            return a + ab * t;
        }

        static Vector3 ClosestOnBox(Shape box, Vector3 p)
        {
            Vector3 d = p - box.center;
            float x = Mathf.Clamp(Vector3.Dot(d, box.ax), -box.extents.x, box.extents.x);
            float y = Mathf.Clamp(Vector3.Dot(d, box.ay), -box.extents.y, box.extents.y);
            float z = Mathf.Clamp(Vector3.Dot(d, box.az), -box.extents.z, box.extents.z);
            return box.center + box.ax * x + box.ay * y + box.az * z;
        }

        // Closest points between segments p1-q1 and p2-q2.
        static void ClosestSegmentSegment(Vector3 p1, Vector3 q1, Vector3 p2, Vector3 q2, out Vector3 c1, out Vector3 c2)
        {
            Vector3 d1 = q1 - p1, d2 = q2 - p2, r = p1 - p2;
            float a = d1.sqrMagnitude, e = d2.sqrMagnitude, f = Vector3.Dot(d2, r);
            float s, t;
            const float eps = 1e-12f;
            if (a <= eps && e <= eps)
            {
                c1 = p1;
                c2 = p2;
                return;
            }
            if (a <= eps)
            {
                s = 0f;
                t = Mathf.Clamp01(f / e);
            }
            else
            {
                float c = Vector3.Dot(d1, r);
                if (e <= eps)
                {
                    t = 0f;
                    s = Mathf.Clamp01(-c / a);
                }
                else
                {
                    float b = Vector3.Dot(d1, d2);
                    float denom = a * e - b * b;
                    s = denom > eps ? Mathf.Clamp01((b * f - c * e) / denom) : 0f;
                    t = (b * s + f) / e;
                    if (t < 0f)
                    {
                        t = 0f;
                        s = Mathf.Clamp01(-c / a);
                    }
                    else if (t > 1f)
                    {
                        t = 1f;
                        s = Mathf.Clamp01((b - c) / a);
                    }
                }
            }
            c1 = p1 + d1 * s;
            c2 = p2 + d2 * t;
        }

        // Distance between a segment and a box, by alternating projections (both are convex).
        static float SegmentBoxDistance(Vector3 a, Vector3 b, Shape box)
        {
            Vector3 onSeg = ClosestOnSegment(a, b, box.center);
            Vector3 onBox = ClosestOnBox(box, onSeg);
            for (int i = 0; i < 16; i++)
            {
                Vector3 nextSeg = ClosestOnSegment(a, b, onBox);
                Vector3 nextBox = ClosestOnBox(box, nextSeg);
                bool settled = (nextSeg - onSeg).sqrMagnitude < 1e-10f;
                onSeg = nextSeg;
                onBox = nextBox;
                if (settled)
                {
                    break;
                }
            }
            return (onSeg - onBox).magnitude;
        }

        // Separating axis test for two oriented boxes.
        static bool BoxBox(Shape p, Shape q)
        {
            Vector3[] pa = { p.ax, p.ay, p.az };
            Vector3[] qa = { q.ax, q.ay, q.az };
            List<Vector3> axes = new List<Vector3>(pa);
            axes.AddRange(qa);
            foreach (Vector3 u in pa)
            {
                foreach (Vector3 v in qa)
                {
                    Vector3 c = Vector3.Cross(u, v);
                    if (c.sqrMagnitude > 1e-8f)
                    {
                        axes.Add(c.normalized);
                    }
                }
            }
            Vector3 d = q.center - p.center;
            foreach (Vector3 axis in axes)
            {
                float rp = Project(p, axis);
                float rq = Project(q, axis);
                if (Math.Abs(Vector3.Dot(d, axis)) > rp + rq)
                {
                    return false;
                }
            }
            return true;
        }

        static float Project(Shape box, Vector3 axis)
        {
            return box.extents.x * Math.Abs(Vector3.Dot(box.ax, axis))
                + box.extents.y * Math.Abs(Vector3.Dot(box.ay, axis))
                + box.extents.z * Math.Abs(Vector3.Dot(box.az, axis));
        }

        // Distance along the unit ray to a sphere of radius r, or -1 (also when the origin is inside).
        static float RaySphere(Vector3 o, Vector3 d, Vector3 c, float r)
        {
            Vector3 oc = o - c;
            float b = Vector3.Dot(oc, d);
            float cc = oc.sqrMagnitude - r * r;
            if (cc <= 0f)
            {
                return -1f;
            }
            float h = b * b - cc;
            if (h < 0f)
            {
                return -1f;
            }
            float t = -b - (float)Math.Sqrt(h);
            return t >= 0f ? t : -1f;
        }

        // Distance along the unit ray to the capsule a-b of radius r, or -1 (also when the origin is inside).
        static float RayCapsule(Vector3 o, Vector3 d, Vector3 a, Vector3 b, float r)
        {
            if ((ClosestOnSegment(a, b, o) - o).sqrMagnitude <= r * r)
            {
                return -1f;
            }
            float best = -1f;
            foreach (Vector3 end in new[] { a, b })
            {
                float t = RaySphere(o, d, end, r);
                if (t >= 0f && (best < 0f || t < best))
                {
                    best = t;
                }
            }
            Vector3 ba = b - a;
            float baba = ba.sqrMagnitude;
            if (baba > 1e-12f)
            {
                Vector3 oa = o - a;
                float bard = Vector3.Dot(ba, d);
                float baoa = Vector3.Dot(ba, oa);
                float A = baba - bard * bard;
                if (A > 1e-9f)
                {
                    float B = baba * Vector3.Dot(d, oa) - baoa * bard;
                    float C = baba * oa.sqrMagnitude - baoa * baoa - r * r * baba;
                    float h = B * B - A * C;
                    if (h >= 0f)
                    {
                        float t = (-B - (float)Math.Sqrt(h)) / A;
                        float y = baoa + t * bard;
                        if (t >= 0f && y > 0f && y < baba && (best < 0f || t < best))
                        {
                            best = t;
                        }
                    }
                }
            }
            return best;
        }

        // Distance along the unit ray to the box grown by r (square edges), or -1 (also when the origin is inside).
        static float RayBox(Vector3 o, Vector3 d, Shape box, float r)
        {
            Vector3 rel = o - box.center;
            float[] ol = { Vector3.Dot(rel, box.ax), Vector3.Dot(rel, box.ay), Vector3.Dot(rel, box.az) };
            float[] dl = { Vector3.Dot(d, box.ax), Vector3.Dot(d, box.ay), Vector3.Dot(d, box.az) };
            float[] e = { box.extents.x + r, box.extents.y + r, box.extents.z + r };
            bool inside = true;
            float tmin = 0f, tmax = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ol[i]) > e[i])
                {
                    inside = false;
                }
                if (Math.Abs(dl[i]) < 1e-9f)
                {
                    if (Math.Abs(ol[i]) > e[i])
                    {
                        return -1f;
                    }
                    continue;
                }
                float t1 = (-e[i] - ol[i]) / dl[i];
                float t2 = (e[i] - ol[i]) / dl[i];
                if (t1 > t2)
                {
                    float tmp = t1;
                    t1 = t2;
                    t2 = tmp;
                }
                tmin = Math.Max(tmin, t1);
                tmax = Math.Min(tmax, t2);
                if (tmin > tmax)
                {
                    return -1f;
                }
            }
            return inside ? -1f : tmin;
        }

        #endregion
    }
}
