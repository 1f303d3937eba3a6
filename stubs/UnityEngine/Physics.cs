// Stand-in for Unity: colliders, Rigidbody, CharacterController and Physics, only as far as the
// game needs them: raycasts against the colliders' bounds, bodies moved by their velocity, the
// controller moved without collision. Trigger and collision messages come from the stand-in player.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Raycasts visit each active object whose layer is in the mask and test each enabled
    /// collider's axis-aligned bounds, then sort the hits by distance. Physics.Simulate moves each
    /// non-kinematic body by its velocity, and AddForce changes that velocity.
    /// </summary>
    public class Collider : Component
    {
        bool on = true;
        public bool enabled { get { return on; } set { on = value; } }
        public PhysicMaterial material;
        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
        /// <summary>The world-space box the raycasts test: the shape's own size, scaled by the transform.</summary>
        public virtual Bounds bounds { get { return new Bounds(transform.position, Abs(transform.lossyScale)); } }
        internal static Vector3 Abs(Vector3 v) { return new Vector3(Mathf.Abs(v.x), Mathf.Abs(v.y), Mathf.Abs(v.z)); }
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            if (!bounds.IntersectRay(ray, out float d) || d > maxDistance) return false;
            // Unity returns the normal of the face that was struck; this stub gives the reversed
            // ray direction instead.
            hitInfo = new RaycastHit { collider = this, distance = d, point = ray.GetPoint(d), normal = -ray.direction };
            return true;
        }
    }
    public class PhysicMaterial : Object { }
    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
        /// <summary>
        /// Unity's bounds enclose the rotated box, but this stub ignores rotation. A size (2,1,2)
        /// box turned 45 degrees about y stays 2 wide here, not about 2.83.
        /// </summary>
        public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Abs(Vector3.Scale(size, transform.lossyScale))); } }
    }
    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public override Bounds bounds { get { Vector3 s = transform.lossyScale; float m = Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)); return new Bounds(transform.TransformPoint(center), Vector3.one * 2f * radius * m); } }
    }
    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f, height = 2f;
        public int direction = 1;
        public override Bounds bounds
        {
            get
            {
                Vector3 s = new Vector3(radius * 2f, radius * 2f, radius * 2f);
                s[direction] = Mathf.Max(height, radius * 2f);
                return new Bounds(transform.TransformPoint(center), Abs(Vector3.Scale(s, transform.lossyScale)));
            }
        }
    }

    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }
    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public float mass = 1f;
        public bool isKinematic;
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
        public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z), ForceMode.Force); }
        /// <summary>
        /// Unity applies the force at the next physics step, using the fixed timestep. Here
        /// velocity changes at once, scaled by Time.deltaTime: with mass 2, force (10,0,0) and
        /// deltaTime 0.02, x gains 0.1.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (isKinematic) return;
            switch (mode)
            {
                case ForceMode.Force: velocity += force * Time.deltaTime / mass; break;
                case ForceMode.Acceleration: velocity += force * Time.deltaTime; break;
                case ForceMode.Impulse: velocity += force / mass; break;
                default: velocity += force; break;
            }
        }
    }

    [Flags] public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }
    public class CharacterController : Collider
    {
        public float height = 2f, radius = 0.5f;
        public Vector3 center;
        float? startY;
        public Vector3 velocity { get; private set; }
        public CollisionFlags collisionFlags { get; private set; }
        /// <summary>Grounded while at or below the height the controller started from.</summary>
        public bool isGrounded { get { return transform.position.y <= (startY ?? transform.position.y) + 1e-4f; } }
        public CollisionFlags Move(Vector3 motion)
        {
            if (startY == null) startY = transform.position.y;
            Vector3 p = transform.position + motion;
            if (p.y < startY.Value) p.y = startY.Value;
            velocity = Time.deltaTime > 0 ? (p - transform.position) / Time.deltaTime : Vector3.zero;
            transform.position = p;
            collisionFlags = isGrounded ? CollisionFlags.Below : CollisionFlags.None;
            return collisionFlags;
        }
        public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Abs(Vector3.Scale(new Vector3(radius * 2, height, radius * 2), transform.lossyScale))); } }
    }

    public struct RaycastHit
    {
        public Collider collider { get; set; }
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Transform transform { get { return collider ? collider.transform : null; } }
        public Rigidbody rigidbody { get { return collider ? collider.attachedRigidbody : null; } }
    }
    public struct ContactPoint { public Vector3 point, normal; public Collider thisCollider, otherCollider; }
    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject { get { return collider ? collider.gameObject : null; } }
        public Transform transform { get { return collider ? collider.transform : null; } }
        public Rigidbody rigidbody { get { return collider ? collider.attachedRigidbody : null; } }
        public ContactPoint[] contacts { get; internal set; } = new ContactPoint[0];
        public Collision(Collider other) { collider = other; contacts = new[] { new ContactPoint { point = other ? other.transform.position : Vector3.zero, otherCollider = other } }; }
    }
    public class ControllerColliderHit
    {
        public CharacterController controller { get; internal set; }
        public Collider collider { get; internal set; }
        public GameObject gameObject { get { return collider ? collider.gameObject : null; } }
        public Transform transform { get { return collider ? collider.transform : null; } }
        public Rigidbody rigidbody { get { return collider ? collider.attachedRigidbody : null; } }
        public Vector3 point, normal;
        public ControllerColliderHit(CharacterController controller, Collider other) { this.controller = controller; collider = other; point = other ? other.transform.position : Vector3.zero; }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask m) { return m.value; }
        public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        public const int DefaultRaycastLayers = -5;

        /// <summary>Bodies with a velocity move by it each frame.</summary>
        internal static void Simulate(float dt)
        {
            // Unlike Unity, this applies no gravity, drag or collision, and Physics.gravity is
            // never read.
            foreach (GameObject go in Engine.Objects())
                if (go.activeInHierarchy)
                    foreach (Rigidbody rb in go.GetComponents<Rigidbody>())
                        if (!rb.isKinematic && rb.velocity != Vector3.zero) rb.transform.position += rb.velocity * dt;
        }

        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            var hits = new List<RaycastHit>();
            foreach (GameObject go in Engine.Objects())
            {
                if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
                foreach (Collider c in go.GetComponents<Collider>())
                    if (c.enabled && !c.bounds.Contains(ray.origin) && c.Raycast(ray, out RaycastHit h, maxDistance)) hits.Add(h);
            }
            return hits.OrderBy(h => h.distance).ToArray();
        }
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) { return RaycastAll(new Ray(origin, direction), maxDistance, layerMask); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            RaycastHit[] hits = RaycastAll(ray, maxDistance, layerMask);
            hitInfo = hits.FirstOrDefault();
            return hits.Length > 0;
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) { return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask); }
        public static bool Raycast(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) { return Raycast(ray, out RaycastHit h, maxDistance, layerMask); }
    }

    public struct Particle
    {
        public Vector3 position, velocity;
        public float energy, size, rotation, angularVelocity;
        public Color color;
    }
    /// <summary>The legacy particle emitter: holds the particles the player or a test gives it.</summary>
    public class ParticleEmitter : Component
    {
        public bool enabled = true;
        public Particle[] particles = new Particle[0];
        public int particleCount { get { return particles.Length; } }
        public void Emit() { Engine.Log("Emit on " + name); }
        public void Emit(int count) { Engine.Log("Emit " + count + " on " + name); }
    }
    public class ParticleSystem : Component
    {
        public bool loop = true, playOnAwake = true, isPlaying;
        public void Play() { isPlaying = true; Engine.Log("ParticleSystem " + name + " plays"); }
        public void Stop() { isPlaying = false; }
        public void Emit(int count) { Engine.Log("ParticleSystem " + name + " emits " + count); }
    }
}
