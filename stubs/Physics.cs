// Stand-in for the Unity engine (UnityEngine): plain physics (Rigidbody integration, axis-aligned collider bounds,
// trigger/collision enter/exit messages, raycasts). Written from the callers in src/; not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 linearVelocity { get => velocity; set => velocity = value; }
        public Vector3 angularVelocity { get; set; }
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public bool detectCollisions { get; set; } = true;
        public Vector3 position { get => transform.position; set => transform.position = value; }
        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }
        public void MovePosition(Vector3 position) { transform.position = position; }
        public void MoveRotation(Quaternion rot) { transform.rotation = rot; }
        /// <summary>
        /// Unlike Unity, where AddForce only builds up force until the next physics step, this stub
        /// changes velocity at once, so reading velocity right after the call already shows the
        /// change. The force is still scaled by the fixed step, e.g. Force 10 on mass 2 with a 0.02
        /// step adds 0.1.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            float m = mass > 0f ? mass : 1f, fdt = Time.fixedDeltaTime;
            switch (mode)
            {
                case ForceMode.Force: velocity += force * (fdt / m); break;
                case ForceMode.Acceleration: velocity += force * fdt; break;
                case ForceMode.Impulse: velocity += force / m; break;
                default: velocity += force; break;
            }
        }
        public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) => AddForce(new Vector3(x, y, z), mode);
        /// <summary>
        /// Sleep and WakeUp do nothing, and IsSleeping always gives false in this stub, whereas
        /// Unity puts bodies at rest to sleep.
        /// </summary>
        public void Sleep() { }
        public void WakeUp() { }
        public bool IsSleeping() => false;
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (var t = transform; t != null; t = t.parentT) { var rb = t.go.GetComponent<Rigidbody>(); if (rb != null) return rb; }
                return null;
            }
        }
        internal virtual Vector3 LocalCenter => Vector3.zero;
        internal virtual Vector3 WorldSize(Vector3 absScale) => absScale;
        /// <summary>
        /// These bounds come from the scale alone, with only the center taken through the
        /// transform, so a rotated collider keeps an unrotated box here. Unity's bounds enclose the
        /// rotated shape.
        /// </summary>
        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return new Bounds(transform.TransformPoint(LocalCenter), WorldSize(new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z))));
            }
        }
        /// <summary>
        /// This gives the closest point on the bounding box, not on the actual sphere or capsule as
        /// Unity does.
        /// </summary>
        public Vector3 ClosestPoint(Vector3 position) { var b = bounds; return Vector3.Min(Vector3.Max(position, b.min), b.max); }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        internal override Vector3 LocalCenter => center;
        internal override Vector3 WorldSize(Vector3 s) => Vector3.Scale(s, size);
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        internal override Vector3 LocalCenter => center;
        internal override Vector3 WorldSize(Vector3 s) => Vector3.one * (2f * radius * Math.Max(s.x, Math.Max(s.y, s.z)));
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public int direction { get; set; } = 1;
        internal override Vector3 LocalCenter => center;
        internal override Vector3 WorldSize(Vector3 s)
        {
            int d = Math.Max(0, Math.Min(2, direction));
            float r = 0f;
            for (int i = 0; i < 3; i++) if (i != d) r = Math.Max(r, s[i]);
            Vector3 size = Vector3.one * (2f * radius * r);
            size[d] = Math.Max(height * s[d], 2f * radius * r);
            return size;
        }
    }

    /// <summary>
    /// No mesh is read here, so the bounds are just the lossy scale around the object, whatever the
    /// mesh or convex setting.
    /// </summary>
    public class MeshCollider : Collider
    {
        public bool convex { get; set; }
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject => collider?.gameObject;
        public Transform transform => collider?.transform;
        public Rigidbody rigidbody { get; internal set; }
        public Vector3 relativeVelocity { get; internal set; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; internal set; }
        public Transform transform => collider?.transform;
        public Rigidbody rigidbody => collider?.attachedRigidbody;
    }

    public static class Physics
    {
        public const int IgnoreRaycastLayer = 4, DefaultRaycastLayers = ~4, AllLayers = -1;
        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);
        static readonly bool[,] ignoredLayers = new bool[32, 32];
        static readonly HashSet<(int, int)> ignoredPairs = new HashSet<(int, int)>();
        static Dictionary<(int, int), (Collider, Collider)> touching = new Dictionary<(int, int), (Collider, Collider)>();

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            if (layer1 < 0 || layer1 > 31 || layer2 < 0 || layer2 > 31) return;
            ignoredLayers[layer1, layer2] = ignoredLayers[layer2, layer1] = ignore;
        }
        public static bool GetIgnoreLayerCollision(int layer1, int layer2) => ignoredLayers[layer1 & 31, layer2 & 31];
        public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true)
        {
            var k = Key(collider1, collider2);
            if (ignore) ignoredPairs.Add(k); else ignoredPairs.Remove(k);
        }
        static (int, int) Key(Collider a, Collider b) => a.id < b.id ? (a.id, b.id) : (b.id, a.id);

        internal static void ResetAll()
        {
            Array.Clear(ignoredLayers, 0, ignoredLayers.Length);
            ignoredPairs.Clear(); touching.Clear();
            gravity = new Vector3(0f, -9.81f, 0f);
        }

        static bool Live(Collider c) => !c.destroyed && c.enabled && c.go.running;
        static bool Eligible(Collider a, Collider b, Rigidbody ra, Rigidbody rb) =>
            (ra != null || rb != null) && (ra == null || ra != rb) && !ignoredLayers[a.go.layer & 31, b.go.layer & 31] && (ignoredPairs.Count == 0 || !ignoredPairs.Contains(Key(a, b)));

        /// <summary>
        /// Unlike Unity, bodies in this step never push each other apart, drag and angular velocity
        /// are ignored, and only Enter and Exit messages are sent, never the Stay ones.
        /// </summary>
        internal static void Step(float dt)
        {
            foreach (var rb in Engine.rigidbodies.ToArray())
            {
                if (rb.destroyed || !rb.go.running || rb.isKinematic) continue;
                if (rb.useGravity) rb.velocity += gravity * dt;
                rb.transform.position += rb.velocity * dt;
            }
            var cols = Engine.colliders.Where(Live).ToArray();
            var rbs = cols.Select(c => c.attachedRigidbody).ToArray();
            var bounds = cols.Select(c => c.bounds).ToArray();
            var mins = bounds.Select(x => x.min).ToArray();
            var maxs = bounds.Select(x => x.max).ToArray();
            var hasRb = rbs.Select(r => !(r is null)).ToArray();
            var now = new Dictionary<(int, int), (Collider, Collider)>();
            var entered = new List<(Collider, Collider)>();
            for (int i = 0; i < cols.Length; i++)
                for (int j = i + 1; j < cols.Length; j++)
                {
                    if (!hasRb[i] && !hasRb[j]) continue;
                    Vector3 a0 = mins[i], a1 = maxs[i], b0 = mins[j], b1 = maxs[j];
                    if (a0.x > b1.x || a1.x < b0.x || a0.y > b1.y || a1.y < b0.y || a0.z > b1.z || a1.z < b0.z) continue;
                    if (!Eligible(cols[i], cols[j], rbs[i], rbs[j])) continue;
                    var k = Key(cols[i], cols[j]);
                    now[k] = (cols[i], cols[j]);
                    if (!touching.ContainsKey(k)) entered.Add((cols[i], cols[j]));
                }
            var exited = touching.Where(p => !now.ContainsKey(p.Key)).Select(p => p.Value)
                .Where(p => Live(p.Item1) && Live(p.Item2) && Eligible(p.Item1, p.Item2, p.Item1.attachedRigidbody, p.Item2.attachedRigidbody)).ToList();
            touching = now;
            foreach (var (a, b) in entered) Contact(a, b, true);
            foreach (var (a, b) in exited) Contact(a, b, false);
        }

        static void Contact(Collider a, Collider b, bool enter)
        {
            bool trigger = a.isTrigger || b.isTrigger;
            string msg = trigger ? (enter ? "OnTriggerEnter" : "OnTriggerExit") : (enter ? "OnCollisionEnter" : "OnCollisionExit");
            Tell(a, b, msg, trigger);
            Tell(b, a, msg, trigger);
        }
        static void Tell(Collider self, Collider other, string msg, bool trigger)
        {
            if (self.destroyed || other.destroyed) return;
            Rigidbody rs = self.attachedRigidbody, ro = other.attachedRigidbody;
            object arg = other;
            if (!trigger)
                arg = new Collision { collider = other, rigidbody = ro, relativeVelocity = (rs != null ? rs.velocity : Vector3.zero) - (ro != null ? ro.velocity : Vector3.zero) };
            GameObject g = self.go;
            if (g.running) Engine.SendToObject(g, msg, arg, true);
            if (rs != null && rs.go != g && rs.go.running) Engine.SendToObject(rs.go, msg, arg, true);
        }

        internal static bool RayBox(Vector3 o, Vector3 d, Bounds b, out float t, out Vector3 normal, bool allowInside)
        {
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            Vector3 mn = b.min, mx = b.max;
            normal = Vector3.zero; t = 0f;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-12f)
                {
                    if (o[i] < mn[i] || o[i] > mx[i]) return false;
                    continue;
                }
                float t1 = (mn[i] - o[i]) / d[i], t2 = (mx[i] - o[i]) / d[i];
                if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
                if (t1 > tmin) { tmin = t1; normal = Vector3.zero; normal[i] = d[i] > 0f ? -1f : 1f; }
                tmax = Math.Min(tmax, t2);
                if (tmin > tmax) return false;
            }
            if (tmax < 0f) return false;
            if (tmin < 0f) { if (!allowInside) return false; tmin = 0f; }
            t = tmin;
            return true;
        }

        /// <summary>
        /// Rays here are tested against each collider's bounding box, so a sphere or capsule is hit
        /// at its box corners, unlike Unity, which tests the actual shape.
        /// </summary>
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            var hits = new List<RaycastHit>();
            if (ray.direction.sqrMagnitude == 0f) return hits.ToArray();
            foreach (var c in Engine.colliders.ToArray())
            {
                if (!Live(c) || (layerMask & (1 << (c.go.layer & 31))) == 0) continue;
                if (!RayBox(ray.origin, ray.direction, c.bounds, out float t, out Vector3 n, false) || t > maxDistance) continue;
                hits.Add(new RaycastHit { point = ray.GetPoint(t), normal = n, distance = t, collider = c });
            }
            return hits.OrderBy(h => h.distance).ToArray();
        }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            var hits = RaycastAll(ray, maxDistance, layerMask);
            hitInfo = hits.Length > 0 ? hits[0] : default;
            return hits.Length > 0;
        }
        public static bool Raycast(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) => Raycast(ray, out _, maxDistance, layerMask);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) =>
            Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask);
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) =>
            Raycast(new Ray(origin, direction), out _, maxDistance, layerMask);
    }
}
