// Stand-in for Unity's physics: no gravity and no collision response. A Rigidbody keeps velocity
// and isKinematic; a non-kinematic body's velocity changes by force x step, and the body moves by
// its velocity each step; colliders are boxes (position +- lossyScale/2); raycasts find the nearest
// box; OnTriggerEnter is sent when a body's box starts to overlap a trigger's box, and
// OnTriggerExit to the trigger when it stops.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        bool m_Enabled = true, m_IsTrigger;
        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public bool isTrigger { get { return m_IsTrigger; } set { m_IsTrigger = value; } }
        internal bool Live { get { return !m_Destroyed && m_Enabled && gameObject.activeInHierarchy; } }
        /// <summary>
        /// The box comes only from position and scale and ignores rotation, while Unity turns a
        /// collider's box with its transform and applies the collider's own size and centre.
        /// </summary>
        internal Vector3 Min { get { return transform.position - Abs(transform.lossyScale) / 2; } }
        internal Vector3 Max { get { return transform.position + Abs(transform.lossyScale) / 2; } }
        static Vector3 Abs(Vector3 v) { return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z)); }
    }

    public class BoxCollider : Collider { }
    /// <summary>
    /// A MeshCollider is the same box in this stub, not the shape of a mesh as in Unity.
    /// </summary>
    public class MeshCollider : Collider { }

    public class Collision { }

    public class Rigidbody : Component
    {
        Vector3 m_Velocity;
        bool m_IsKinematic;
        public Vector3 velocity { get { return m_Velocity; } set { m_Velocity = value; } }
        public bool isKinematic { get { return m_IsKinematic; } set { m_IsKinematic = value; } }
        /// <summary>A kinematic body takes no force.</summary>
        public void AddForce(Vector3 force) { if (!m_IsKinematic) m_Velocity = m_Velocity + force * Time.fixedDeltaTime; }
        public void AddRelativeForce(Vector3 force) { AddForce(transform.rotation * force); }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform { get { return collider.transform; } }
    }

    public static class Physics
    {
        static readonly HashSet<Tuple<Collider, Collider>> s_Ignored = new HashSet<Tuple<Collider, Collider>>();
        static readonly HashSet<Tuple<Collider, Collider>> s_Touching = new HashSet<Tuple<Collider, Collider>>();

        public static void IgnoreCollision(Collider a, Collider b)
        {
            s_Ignored.Add(Tuple.Create(a, b));
            s_Ignored.Add(Tuple.Create(b, a));
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
        {
            return Raycast(origin, direction, out hit, float.PositiveInfinity);
        }

        /// <summary>The nearest live collider the ray enters; one that holds the origin is not hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
        {
            hit = default(RaycastHit);
            var d = direction.normalized;
            float best = maxDistance;
            foreach (var c in Colliders())
            {
                float t;
                if (Enter(origin, d, c.Min, c.Max, out t) && t <= best)
                {
                    best = t;
                    hit = new RaycastHit { collider = c, distance = t };
                }
            }
            return hit.collider != null;
        }

        static bool Enter(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float t)
        {
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ds[i]) < 1e-8f)
                {
                    if (os[i] < mins[i] || os[i] > maxs[i]) { t = 0; return false; }
                    continue;
                }
                float a = (mins[i] - os[i]) / ds[i], b = (maxs[i] - os[i]) / ds[i];
                near = Math.Max(near, Math.Min(a, b));
                far = Math.Min(far, Math.Max(a, b));
            }
            t = near;
            return near > 0 && near <= far;
        }

        static List<Collider> Colliders() { return Object.FindObjectsOfType<Collider>().Where(c => c.Live).ToList(); }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 amin = a.Min, amax = a.Max, bmin = b.Min, bmax = b.Max;
            return amin.x <= bmax.x && amax.x >= bmin.x && amin.y <= bmax.y && amax.y >= bmin.y && amin.z <= bmax.z && amax.z >= bmin.z;
        }

        /// <summary>One physics step: bodies move, then trigger entries are sent.</summary>
        internal static void Step()
        {
            var bodies = Object.FindObjectsOfType<Rigidbody>();
            foreach (var b in bodies)
                if (!b.isKinematic) b.transform.position = b.transform.position + b.velocity * Time.fixedDeltaTime;
            var colliders = Colliders();
            var triggers = colliders.Where(c => c.isTrigger).ToList();
            var touching = new HashSet<Tuple<Collider, Collider>>();
            foreach (var b in bodies)
                foreach (var bc in b.gameObject.GetComponents<Collider>().Where(c => c.Live && !c.isTrigger))
                    foreach (var tc in triggers)
                    {
                        var pair = Tuple.Create(bc, tc);
                        if (tc.gameObject == bc.gameObject || s_Ignored.Contains(pair) || !Overlap(bc, tc)) continue;
                        touching.Add(pair);
                        if (s_Touching.Contains(pair)) continue;
                        foreach (var mb in tc.gameObject.GetComponents<MonoBehaviour>()) Engine.Call(mb, "OnTriggerEnter", bc);
                        foreach (var mb in bc.gameObject.GetComponents<MonoBehaviour>()) Engine.Call(mb, "OnTriggerEnter", tc);
                    }
            // OnTriggerExit reaches only the trigger's scripts here, while Unity also sends it to
            // the other collider's object, as the stub already does for OnTriggerEnter.
            foreach (var pair in s_Touching.Where(p => !touching.Contains(p) && p.Item2.Live).ToList())
                foreach (var mb in pair.Item2.gameObject.GetComponents<MonoBehaviour>()) Engine.Call(mb, "OnTriggerExit", pair.Item1);
            s_Touching.Clear();
            s_Touching.UnionWith(touching);
        }

        internal static void Clear() { s_Ignored.Clear(); s_Touching.Clear(); }
    }
}
