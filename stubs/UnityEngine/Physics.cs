// Stand-in for the Unity engine's physics, kept plain: every collider is an axis-aligned box of its bounds,
// Raycast and OverlapSphere test those boxes, Rigidbody integrates velocity and gravity, and each fixed step
// sends OnTriggerEnter/Stay/Exit (and the collision messages) for overlapping pairs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Stands in for Unity physics using world-space boxes. Simulate first steps every Rigidbody on
    /// an active object. It then tests each pair of enabled colliders that are not both without a
    /// body and not on the same body. It compares the overlapping set with activePairs, the pairs
    /// from the previous step, to choose Enter, Stay or Exit. Raycast keeps the nearest Cast hit
    /// among the colliders in the layer mask. Unlike Unity, bodies are never pushed apart or
    /// bounced, and PhysicMaterial friction and bounciness are never read.
    /// </summary>
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32,
        FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask m) => m.value;
        public static implicit operator LayerMask(int v) => new LayerMask { value = v };
        /// <summary>
        /// Only "Default" resolves, to layer 0, and every other name gives -1. Unity also resolves
        /// its built-in layers, such as "Water", and every named user layer, so GetMask here drops
        /// those names.
        /// </summary>
        public static int NameToLayer(string name) => name == "Default" ? 0 : -1;
        public static int GetMask(params string[] names) => names.Select(NameToLayer).Where(l => l >= 0).Aggregate(0, (m, l) => m | 1 << l);
    }

    public class PhysicMaterial : Object { public float dynamicFriction, staticFriction, bounciness; }

    public class Collider : Component
    {
        bool enabledFlag = true;
        public bool enabled { get => enabledFlag; set => enabledFlag = value; }
        public bool isTrigger;
        public PhysicMaterial sharedMaterial, material;
        public Rigidbody attachedRigidbody => gameObject.GetComponentInParent<Rigidbody>();
        protected virtual Bounds LocalBox => new Bounds(Vector3.zero, Vector3.one);
        public Bounds bounds
        {
            get
            {
                Bounds local = LocalBox;
                // The size is only scaled and does not grow with the transform's rotation, unlike
                // Unity, whose collider bounds enclose the rotated shape.
                Vector3 s = transform.lossyScale, size = Vector3.Scale(local.size, s);
                return new Bounds(transform.TransformPoint(local.center), new Vector3(Math.Abs(size.x), Math.Abs(size.y), Math.Abs(size.z)));
            }
        }
        public Vector3 ClosestPointOnBounds(Vector3 p) => Vector3.Max(bounds.min, Vector3.Min(bounds.max, p));
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
        protected override Bounds LocalBox => new Bounds(center, size);
    }
    public class SphereCollider : Collider
    {
        public Vector3 center; public float radius = 0.5f;
        protected override Bounds LocalBox => new Bounds(center, Vector3.one * radius * 2);
    }
    public class CapsuleCollider : Collider
    {
        public Vector3 center; public float radius = 0.5f, height = 2; public int direction = 1;
        protected override Bounds LocalBox { get { var s = Vector3.one * radius * 2; s[direction] = Math.Max(height, radius * 2); return new Bounds(center, s); } }
    }
    public class MeshCollider : Collider
    {
        public Mesh sharedMesh; public bool convex;
        protected override Bounds LocalBox => (sharedMesh ?? gameObject.GetComponent<MeshFilter>()?.sharedMesh)?.bounds ?? base.LocalBox;
    }

    public class Rigidbody : Component
    {
        internal Vector3? movePosition;
        public Vector3 velocity;
        public float mass = 1;
        public bool useGravity = true, isKinematic;
        public RigidbodyConstraints constraints;
        public Vector3 position { get => transform.position; set => transform.position = value; }
        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }
        public void MovePosition(Vector3 p) => movePosition = p;
        public void AddForce(Vector3 f) => AddForce(f, ForceMode.Force);
        public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));
        public void AddForce(Vector3 f, ForceMode mode)
        {
            if (isKinematic) return;
            float dt = Time.fixedDeltaTime;
            velocity += mode == ForceMode.Force ? f * dt / mass : mode == ForceMode.Acceleration ? f * dt : mode == ForceMode.Impulse ? f / mass : f;
        }
        internal void Step(float dt)
        {
            if (movePosition.HasValue) { transform.position = movePosition.Value; movePosition = null; }
            if (isKinematic) return;
            if (useGravity) velocity += Physics.gravity * dt;
            if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) velocity.x = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) velocity.y = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) velocity.z = 0;
            transform.position += velocity * dt;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
        public Transform transform => collider?.transform;
        public Rigidbody rigidbody => collider?.attachedRigidbody;
    }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
        public Rigidbody rigidbody => collider.attachedRigidbody;
        /// <summary>
        /// Nothing here sets this, so it stays zero, unlike Unity, which fills in the relative
        /// velocity of the two colliding bodies.
        /// </summary>
        public Vector3 relativeVelocity;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        public const int DefaultRaycastLayers = ~0x4;
        internal static readonly HashSet<(Collider, Collider)> activePairs = new HashSet<(Collider, Collider)>();

        static IEnumerable<Collider> Colliders(int mask) =>
            EngineHost.Objects.Where(g => g.activeInHierarchy && (mask & (1 << g.layer)) != 0)
                .SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled);

        internal static bool Cast(Collider c, Ray ray, float maxDistance, out RaycastHit hit)
        {
            hit = default;
            Bounds b = c.bounds;
            Vector3 o = ray.origin, lo = b.min, hi = b.max;
            // As in Unity, a ray that starts inside a collider does not hit it.
            if (o.x > lo.x && o.x < hi.x && o.y > lo.y && o.y < hi.y && o.z > lo.z && o.z < hi.z) return false;
            if (!b.IntersectRay(ray, out float d) || d > maxDistance) return false;
            Vector3 p = ray.GetPoint(d), n = Vector3.zero, rel = p - c.bounds.center, e = c.bounds.extents;
            int axis = 0; float best = -1;
            for (int i = 0; i < 3; i++) { float q = e[i] > 0 ? Math.Abs(rel[i]) / e[i] : 1; if (q > best) { best = q; axis = i; } }
            n[axis] = Math.Sign(rel[axis]);
            hit = new RaycastHit { point = p, normal = n, distance = d, collider = c };
            return true;
        }

        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) =>
            Raycast(ray.origin, ray.direction, out hit, maxDistance, layerMask);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            var ray = new Ray(origin, direction);
            hit = default; bool any = false;
            foreach (var c in Colliders(layerMask))
                if (Cast(c, ray, maxDistance, out var h) && (!any || h.distance < hit.distance)) { hit = h; any = true; }
            return any;
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) =>
            Raycast(origin, direction, out _, maxDistance, layerMask);
        public static Collider[] OverlapSphere(Vector3 center, float radius, int layerMask = ~0) =>
            Colliders(layerMask).Where(c => (c.ClosestPointOnBounds(center) - center).sqrMagnitude <= radius * radius).ToArray();

        /// <summary>One fixed step: move the bodies, then send the messages of the pairs that overlap.</summary>
        internal static void Simulate(float dt)
        {
            foreach (var rb in EngineHost.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Rigidbody>()).ToList()) rb.Step(dt);
            var all = Colliders(~0).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if (ra == null && rb == null || ra != null && ra == rb) continue;
                    if (a.bounds.Intersects(b.bounds)) now.Add(a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a));
                }
            foreach (var p in now) Send(p, activePairs.Contains(p) ? "Stay" : "Enter");
            foreach (var p in activePairs.Where(p => !now.Contains(p)).ToList()) if (p.Item1 && p.Item2 && p.Item1.enabled && p.Item2.enabled) Send(p, "Exit");
            activePairs.Clear(); activePairs.UnionWith(now);
        }

        static void Send((Collider a, Collider b) p, string phase)
        {
            bool trigger = p.a.isTrigger || p.b.isTrigger;
            if (!trigger && !(p.a.attachedRigidbody is Rigidbody x && !x.isKinematic) && !(p.b.attachedRigidbody is Rigidbody y && !y.isKinematic)) return;
            Deliver(p.a, p.b, trigger, phase);
            if (p.a && p.b) Deliver(p.b, p.a, trigger, phase);
        }

        static void Deliver(Collider to, Collider other, bool trigger, string phase)
        {
            object arg = trigger ? other : (object)new Collision { collider = other };
            string message = (trigger ? "OnTrigger" : "OnCollision") + phase;
            var targets = new List<GameObject> { to.gameObject };
            var body = to.attachedRigidbody;
            if (body != null && body.gameObject != to.gameObject) targets.Add(body.gameObject);
            foreach (var g in targets)
                foreach (var mb in g.GetComponents<MonoBehaviour>().ToList())
                    if (mb.gameObject.activeInHierarchy && other && !other.destroyed) EngineHost.Call(mb, message, arg);
        }
    }
}
