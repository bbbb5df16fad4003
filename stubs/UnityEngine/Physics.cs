// Stand-in for the engine's API: physics with world-axis boxes (BoxCollider, CharacterController),
// Raycast/Linecast with layer masks, trigger enter/exit messages, LayerMask.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }

    /// <summary> A collider is a box in world axes (its bounds); rotation does not turn it. </summary>
    public abstract class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public abstract Bounds bounds { get; }

        internal Vector3 WorldCenter(Vector3 localCenter) { return transform.TransformPoint(localCenter); }
        internal Vector3 AbsScale
        {
            get { Vector3 s = transform.lossyScale; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)); }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        public override Bounds bounds { get { return new Bounds(WorldCenter(center), Vector3.Scale(size, AbsScale)); } }
    }

    /// <summary> The player's capsule, as the box around it. </summary>
    public class CharacterController : Collider
    {
        public Vector3 center { get; set; }
        public float height { get; set; } = 2f;
        public float radius { get; set; } = 0.5f;
        public override Bounds bounds
        {
            get
            {
                Vector3 s = AbsScale;
                float r = radius * Math.Max(s.x, s.z);
                return new Bounds(WorldCenter(center), new Vector3(2 * r, Math.Max(height * s.y, 2 * r), 2 * r));
            }
        }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; internal set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public struct LayerMask
    {
        static readonly string[] s_Names = new string[32];
        static LayerMask()
        {
            s_Names[0] = "Default";
            s_Names[1] = "TransparentFX";
            s_Names[2] = "Ignore Raycast";
            s_Names[4] = "Water";
            s_Names[5] = "UI";
            s_Names[15] = "Enemy";
        }

        int m_Mask;
        public int value { get { return m_Mask; } set { m_Mask = value; } }
        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
        public static implicit operator LayerMask(int intVal) { return new LayerMask { m_Mask = intVal }; }

        /// <summary> The engine's built-in layers and the game's ("Enemy" is 15); -1 for an unknown name. </summary>
        public static int NameToLayer(string layerName) { return Array.IndexOf(s_Names, layerName); }
    }

    public static class Physics
    {
        /// <summary> Every layer but Ignore Raycast. </summary>
        public const int DefaultRaycastLayers = ~(1 << 2);

        /// <summary>
        /// The nearest enabled collider of an active object, on a layer in the mask, that the ray enters
        /// within maxDistance (a ray starting inside a box does not hit it).
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity,
            int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            hitInfo = new RaycastHit();
            Vector3 dir = direction.normalized;
            if (dir.sqrMagnitude == 0f) return false;
            bool hitTriggers = queryTriggerInteraction != QueryTriggerInteraction.Ignore;
            bool found = false;
            float best = maxDistance;
            foreach (Collider c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0 || (c.isTrigger && !hitTriggers)) continue;
                float d;
                Vector3 n;
                if (!c.bounds.Enter(origin, dir, out d, out n) || d > best) continue;
                best = d;
                found = true;
                hitInfo = new RaycastHit { point = origin + dir * d, normal = n, distance = d, collider = c };
            }
            return found;
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity,
            int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            RaycastHit hit;
            return Raycast(origin, direction, out hit, maxDistance, layerMask, queryTriggerInteraction);
        }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity,
            int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask, queryTriggerInteraction);
        }
        public static bool Raycast(Ray ray, float maxDistance = Mathf.Infinity,
            int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            RaycastHit hit;
            return Raycast(ray.origin, ray.direction, out hit, maxDistance, layerMask, queryTriggerInteraction);
        }

        /// <summary> Whether a collider lies on the line from start to end (a ray of that length). </summary>
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo,
            int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            Vector3 d = end - start;
            return Raycast(start, d, out hitInfo, d.magnitude, layerMask, queryTriggerInteraction);
        }
        public static bool Linecast(Vector3 start, Vector3 end,
            int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            RaycastHit hit;
            return Linecast(start, end, out hit, layerMask, queryTriggerInteraction);
        }

        static List<Collider> Colliders()
        {
            List<Collider> list = new List<Collider>();
            foreach (GameObject go in Engine.Objects)
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components) if (c is Collider col && col.enabled) list.Add(col);
            }
            return list;
        }

        // ---- triggers: OnTriggerEnter/OnTriggerExit(Collider) go to both objects ----

        static HashSet<(Collider, Collider)> s_Overlaps = new HashSet<(Collider, Collider)>();

        internal static void ClearTriggers() { s_Overlaps.Clear(); }

        /// <summary>
        /// Pairs of colliders where one is a trigger and whose boxes overlap now; a new pair sends
        /// OnTriggerEnter to both objects, a pair that ends OnTriggerExit. Colliders of one object, or
        /// of an object and its descendants, do not meet.
        /// </summary>
        internal static void CheckTriggers()
        {
            List<Collider> cols = Colliders();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            List<(Collider, Collider)> entered = new List<(Collider, Collider)>();
            for (int i = 0; i < cols.Count; i++)
            {
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    if (!a.isTrigger && !b.isTrigger) continue;
                    if (a.transform.IsChildOf(b.transform) || b.transform.IsChildOf(a.transform)) continue;
                    if (!a.bounds.Intersects(b.bounds)) continue;
                    (Collider, Collider) key = a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a);
                    now.Add(key);
                    if (!s_Overlaps.Contains(key)) entered.Add(key);
                }
            }
            List<(Collider, Collider)> exited = new List<(Collider, Collider)>();
            foreach ((Collider, Collider) key in s_Overlaps) if (!now.Contains(key)) exited.Add(key);
            s_Overlaps = now;
            foreach ((Collider a, Collider b) in entered) { Send(a, b, "OnTriggerEnter"); Send(b, a, "OnTriggerEnter"); }
            foreach ((Collider a, Collider b) in exited)
            {
                if (a && b && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy) { Send(a, b, "OnTriggerExit"); Send(b, a, "OnTriggerExit"); }
            }
        }

        static void Send(Collider to, Collider other, string message)
        {
            if (to && to.gameObject.activeInHierarchy) Engine.Deliver(to.gameObject, message, true, other);
        }
    }
}
