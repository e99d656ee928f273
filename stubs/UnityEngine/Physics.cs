// Stands in for the Unity engine (UnityEngine): a plain physics of rigidbodies and box colliders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Only two modes are declared, with Unity's values; Unity also has Impulse and VelocityChange.
    /// </summary>
    public enum ForceMode { Force = 0, Acceleration = 5 }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        public bool isKinematic;
        [NonSerialized] internal Vector3 _pending;

        public Vector3 position { get { return transform.position; } set { transform.position = value; } }

        /// <summary>The change of velocity is applied at the next physics step; Force and Acceleration (a mass of 1) act for one fixed step, as Unity's.</summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) { _pending += force * Time.fixedDeltaTime; }
        public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) { AddForce(new Vector3(x, y, z), mode); }

        /// <summary>Pushes away from the explosion (lowered by upwardsModifier), fading to 0 at radius (radius 0: full force everywhere).</summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0f, ForceMode mode = ForceMode.Force)
        {
            Vector3 l_from = explosionPosition - new Vector3(0, upwardsModifier, 0);
            Vector3 l_away = position - l_from;
            float l_distance = l_away.magnitude;
            if (explosionRadius > 0 && l_distance > explosionRadius) return;
            float l_scale = explosionRadius > 0 ? 1f - l_distance / explosionRadius : 1f;
            AddForce((l_distance > 0 ? l_away / l_distance : Vector3.up) * explosionForce * l_scale, mode);
        }

        internal void Move(float p_deltaTime)
        {
            if (isKinematic) { _pending = Vector3.zero; return; }
            velocity += _pending;
            _pending = Vector3.zero;
            if (useGravity) velocity += Physics.gravity * p_deltaTime;
            position += velocity * p_deltaTime;
        }
    }

    public class Collider : Component
    {
        internal bool _enabled = true;
        public bool enabled { get { return _enabled; } set { _enabled = value; } }
        public bool isTrigger;
        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
        /// <summary>The world box this collider takes.</summary>
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        /// <summary>The axis-aligned world box round the transformed corners of the local box.</summary>
        public override Bounds bounds
        {
            get
            {
                Vector3 l_min = Vector3.one * float.MaxValue, l_max = Vector3.one * float.MinValue;
                for (int l_i = 0; l_i < 8; l_i++)
                {
                    Vector3 l_corner = center + Vector3.Scale(size * 0.5f, new Vector3((l_i & 1) == 0 ? -1 : 1, (l_i & 2) == 0 ? -1 : 1, (l_i & 4) == 0 ? -1 : 1));
                    Vector3 l_world = transform.TransformPoint(l_corner);
                    l_min = Vector3.Min(l_min, l_world);
                    l_max = Vector3.Max(l_max, l_world);
                }
                return new Bounds((l_min + l_max) * 0.5f, l_max - l_min);
            }
        }
    }

    public struct ContactPoint
    {
        public Vector3 point { get; internal set; }
    }

    /// <summary>What a script's OnCollisionEnter is told of the other side.</summary>
    public class Collision
    {
        public Collider collider { get; internal set; }
        public Rigidbody rigidbody { get; internal set; }
        public ContactPoint[] contacts { get; internal set; }
        public GameObject gameObject { get { return rigidbody != null ? rigidbody.gameObject : collider.gameObject; } }
        public Transform transform { get { return rigidbody != null ? rigidbody.transform : collider.transform; } }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public float distance { get; internal set; }
    }

    public struct LayerMask
    {
        static readonly List<string> s_names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };
        /// <summary>The built-in layers, then the project's own layers (8 up) in the order the code names them.</summary>
        public static int NameToLayer(string layerName)
        {
            int l_layer = s_names.IndexOf(layerName);
            // An unknown name is given the next free layer number, unlike Unity, which returns -1
            // for a layer not set up in the project.
            if (l_layer < 0 && !string.IsNullOrEmpty(layerName) && s_names.Count < 32) { s_names.Add(layerName); l_layer = s_names.Count - 1; }
            return l_layer;
        }
    }

    public static class Physics
    {
        public const int IgnoreRaycastLayer = 1 << 2, DefaultRaycastLayers = ~IgnoreRaycastLayer;
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static readonly bool[,] s_ignoreLayers = new bool[32, 32];
        static readonly HashSet<(Collider, Collider)> s_ignorePairs = new HashSet<(Collider, Collider)>();
        static HashSet<(Collider, Collider)> s_contacts = new HashSet<(Collider, Collider)>();

        static (Collider, Collider) Pair(Collider a, Collider b)
        {
            return a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a);
        }

        public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true)
        {
            if (ignore) s_ignorePairs.Add(Pair(collider1, collider2)); else s_ignorePairs.Remove(Pair(collider1, collider2));
        }
        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            if (layer1 < 0 || layer1 > 31 || layer2 < 0 || layer2 > 31) throw new ArgumentException("layer numbers must be between 0 and 31");
            s_ignoreLayers[layer1, layer2] = s_ignoreLayers[layer2, layer1] = ignore;
        }

        internal static void Reset()
        {
            Array.Clear(s_ignoreLayers, 0, s_ignoreLayers.Length);
            s_ignorePairs.Clear();
            s_contacts.Clear();
        }

        static bool Live(Collider p_c) { return !p_c._destroyed && p_c._enabled && p_c.gameObject.activeInHierarchy; }

        /// <summary>
        /// Bodies move; boxes that start to overlap raise OnTriggerEnter(Collider) (a trigger and some rigidbody) or
        /// OnCollisionEnter(Collision) (a non-kinematic rigidbody) on the scripts of both sides, once per contact.
        /// </summary>
        internal static void Step(float p_deltaTime)
        {
            // Overlapping bodies pass through each other, since nothing pushes them apart or
            // bounces them. Only Enter messages are raised, with no Stay or Exit messages, unlike
            // Unity.
            foreach (Rigidbody l_body in Engine.s_bodies.ToArray())
                if (!l_body._destroyed && l_body.gameObject.activeInHierarchy) l_body.Move(p_deltaTime);

            List<Collider> l_live = Engine.s_colliders.FindAll(Live);
            Rigidbody[] l_rbs = l_live.ConvertAll(c => c.attachedRigidbody).ToArray();
            Bounds[] l_bounds = l_live.ConvertAll(c => c.bounds).ToArray();
            HashSet<(Collider, Collider)> l_now = new HashSet<(Collider, Collider)>();
            List<KeyValuePair<int, int>> l_started = new List<KeyValuePair<int, int>>();
            for (int l_i = 0; l_i < l_live.Count; l_i++)
            {
                if ((object)l_rbs[l_i] == null) continue;
                for (int l_j = 0; l_j < l_live.Count; l_j++)
                {
                    Collider a = l_live[l_i], b = l_live[l_j];
                    Rigidbody l_ra = l_rbs[l_i], l_rb = l_rbs[l_j];
                    if (ReferenceEquals(l_ra, l_rb) || ((object)l_rb != null && l_j < l_i)) continue;
                    bool l_trigger = a.isTrigger || b.isTrigger;
                    if (!l_trigger && (l_ra == null || l_ra.isKinematic) && (l_rb == null || l_rb.isKinematic)) continue;
                    if (s_ignoreLayers[a.gameObject.layer, b.gameObject.layer] || !l_bounds[l_i].Intersects(l_bounds[l_j])) continue;
                    (Collider, Collider) l_pair = Pair(a, b);
                    if (s_ignorePairs.Contains(l_pair)) continue;
                    l_now.Add(l_pair);
                    if (!s_contacts.Contains(l_pair)) l_started.Add(new KeyValuePair<int, int>(l_i, l_j));
                }
            }
            s_contacts = l_now;
            foreach (KeyValuePair<int, int> l_p in l_started)
            {
                Collider a = l_live[l_p.Key], b = l_live[l_p.Value];
                if (a.isTrigger || b.isTrigger)
                {
                    Raise(a, l_rbs[l_p.Key], "OnTriggerEnter", b);
                    Raise(b, l_rbs[l_p.Value], "OnTriggerEnter", a);
                    continue;
                }
                Bounds l_ba = l_bounds[l_p.Key], l_bb = l_bounds[l_p.Value];
                // The single contact point is the centre of the two world boxes' overlap, not a
                // point on the shapes as Unity computes it.
                Vector3 l_point = (Vector3.Max(l_ba.min, l_bb.min) + Vector3.Min(l_ba.max, l_bb.max)) * 0.5f;
                Raise(a, l_rbs[l_p.Key], "OnCollisionEnter", Hit(b, l_rbs[l_p.Value], l_point));
                Raise(b, l_rbs[l_p.Value], "OnCollisionEnter", Hit(a, l_rbs[l_p.Key], l_point));
            }
        }

        static Collision Hit(Collider p_other, Rigidbody p_otherBody, Vector3 p_point)
        {
            ContactPoint l_contact = new ContactPoint { point = p_point };
            return new Collision { collider = p_other, rigidbody = p_otherBody, contacts = new[] { l_contact } };
        }

        /// <summary>To every script of the collider's object, and of its rigidbody's object when that is another, disabled scripts too.</summary>
        static void Raise(Collider p_collider, Rigidbody p_body, string p_message, object p_value)
        {
            if (p_collider._destroyed) return;
            GameObject l_go = p_collider.gameObject;
            l_go.Receive(p_message, p_value);
            if (p_body != null && p_body.gameObject != l_go) p_body.gameObject.Receive(p_message, p_value);
        }

        #region Ray casts
        public static RaycastHit[] RaycastAll(Ray ray) { return RaycastAll(ray, float.PositiveInfinity, DefaultRaycastLayers); }
        /// <summary>Every live collider whose world box the ray crosses within maxDistance, nearest first.</summary>
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask)
        {
            List<RaycastHit> l_hits = new List<RaycastHit>();
            foreach (Collider l_c in Engine.s_colliders)
            {
                float l_distance;
                // The ray is tested against the collider's axis-aligned world box, not its rotated
                // shape. A ray that starts inside a box hits it at distance 0, while Unity does
                // not report colliders that contain the ray's origin.
                if (Live(l_c) && (layerMask & (1 << l_c.gameObject.layer)) != 0 && Enter(ray, l_c.bounds, out l_distance) && l_distance <= maxDistance)
                    l_hits.Add(new RaycastHit { collider = l_c, distance = l_distance });
            }
            // The hits are sorted nearest first, whereas Unity's RaycastAll gives them in no set
            // order.
            l_hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return l_hits.ToArray();
        }

        /// <summary>Slab test: the distance along the ray where it enters the box (0 when it starts inside).</summary>
        static bool Enter(Ray p_ray, Bounds p_box, out float p_distance)
        {
            float l_near = 0f, l_far = float.PositiveInfinity;
            float[] l_o = { p_ray.origin.x, p_ray.origin.y, p_ray.origin.z }, l_d = { p_ray.direction.x, p_ray.direction.y, p_ray.direction.z };
            float[] l_min = { p_box.min.x, p_box.min.y, p_box.min.z }, l_max = { p_box.max.x, p_box.max.y, p_box.max.z };
            for (int l_i = 0; l_i < 3; l_i++)
            {
                if (Math.Abs(l_d[l_i]) < 1e-8f)
                {
                    if (l_o[l_i] < l_min[l_i] || l_o[l_i] > l_max[l_i]) { p_distance = 0; return false; }
                    continue;
                }
                float l_t1 = (l_min[l_i] - l_o[l_i]) / l_d[l_i], l_t2 = (l_max[l_i] - l_o[l_i]) / l_d[l_i];
                l_near = Math.Max(l_near, Math.Min(l_t1, l_t2));
                l_far = Math.Min(l_far, Math.Max(l_t1, l_t2));
            }
            p_distance = l_near;
            return l_near <= l_far;
        }
        #endregion
    }
}
