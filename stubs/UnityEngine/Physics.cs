// Engine stand-in: plain physics. No gravity and no contact detection (the host delivers contacts).
// A non-kinematic Rigidbody moves by its velocity each fixed step and forces change the velocity;
// with a solid (non-trigger) collider it does not move deeper into another solid collider.
// Raycast and OverlapSphere test the enabled colliders of active objects as spheres.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool isKinematic;
        /// <summary>
        /// Stored but never read: Simulate applies no gravity here, unlike Unity, which accelerates
        /// non-kinematic bodies with this flag downward each physics step.
        /// </summary>
        public bool useGravity = true;
        public float mass = 1;
        public float drag;
        public float angularDrag = 0.05f;

        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
        /// <summary>
        /// Moves the transform at once, while Unity's MovePosition takes effect during the next
        /// physics step.
        /// </summary>
        public void MovePosition(Vector3 p) { transform.position = p; }
        public void MoveRotation(Quaternion q) { transform.rotation = q; }
        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
        public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z), ForceMode.Force); }
        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (isKinematic) return;
            velocity += mode == ForceMode.Force ? force / mass * Time.fixedDeltaTime
                : mode == ForceMode.Acceleration ? force * Time.fixedDeltaTime
                : mode == ForceMode.Impulse ? force / mass : force;
        }
        public void AddRelativeForce(Vector3 force) { AddForce(transform.TransformDirection(force)); }
        public void AddTorque(Vector3 torque) { if (!isKinematic) angularVelocity += torque / mass * Time.fixedDeltaTime; }
        public void AddExplosionForce(float force, Vector3 explosionPosition, float radius)
        {
            Vector3 d = position - explosionPosition;
            float dist = d.magnitude;
            if (radius > 0 && dist > radius) return;
            float falloff = radius > 0 ? 1 - dist / radius : 1;
            // Applied as an impulse away from the explosion, whereas Unity's AddExplosionForce
            // defaults to ForceMode.Force.
            AddForce((dist > 0 ? d / dist : Vector3.up) * force * falloff, ForceMode.Impulse);
        }
        /// <summary>
        /// upwardsModifier is ignored here; Unity uses it to shift the apparent explosion point
        /// downward so the body is lifted.
        /// </summary>
        public void AddExplosionForce(float force, Vector3 explosionPosition, float radius, float upwardsModifier)
        {
            AddExplosionForce(force, explosionPosition, radius);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;
        public Rigidbody attachedRigidbody
        {
            get { for (Transform t = transform; t != null; t = t.parent) { var r = t.GetComponent<Rigidbody>(); if (r) return r; } return null; }
        }
        internal virtual float Size { get { return 0.5f; } }
        internal float WorldRadius
        {
            get { Vector3 s = transform.lossyScale; return Size * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); }
        }
        internal Vector3 WorldCenter { get { return transform.TransformPoint(center); } }
        /// <summary>How far the point lies outside the collider (0 inside); a box is a box, other shapes spheres.</summary>
        internal virtual float Distance(Vector3 p) { return Math.Max(0, Vector3.Distance(p, WorldCenter) - WorldRadius); }
        /// <summary>The half width of a moving body's collider.</summary>
        internal virtual float BodyRadius { get { return WorldRadius; } }
    }
    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override float Size { get { return radius; } }
    }
    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal override float Size { get { return Math.Max(size.x, Math.Max(size.y, size.z)) / 2; } }
        internal override float Distance(Vector3 p)
        {
            Vector3 l = transform.InverseTransformPoint(p) - center, h = size / 2;
            var inside = new Vector3(Mathf.Clamp(l.x, -h.x, h.x), Mathf.Clamp(l.y, -h.y, h.y), Mathf.Clamp(l.z, -h.z, h.z));
            return Vector3.Distance(p, transform.TransformPoint(inside + center));
        }
    }
    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f;
        public float height = 2;
        internal override float Size { get { return Math.Max(radius, height / 2); } }
        internal override float BodyRadius { get { return radius * WorldRadius / Size; } }
    }
    /// <summary>
    /// Treated as a sphere of base size 0.5 scaled by the transform; neither the mesh nor the
    /// convex flag is used, unlike Unity.
    /// </summary>
    public class MeshCollider : Collider
    {
        public bool convex;
    }
    /// <summary>
    /// Only holds connectedBody; nothing links or constrains the two bodies, unlike Unity's joint.
    /// </summary>
    public class CharacterJoint : Component
    {
        public Rigidbody connectedBody;
    }

    public struct Ray
    {
        public Vector3 origin;
        Vector3 dir;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; dir = direction.normalized; }
        public Vector3 direction { get { return dir; } set { dir = value.normalized; } }
        public Vector3 GetPoint(float distance) { return origin + dir * distance; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public Vector3 normal;
        public float distance;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
        public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
    }

    public struct ContactPoint
    {
        public Vector3 point;
        public Vector3 normal;
    }

    /// <summary>A contact that the host delivers: the other object, with one contact point between the two.</summary>
    public class Collision
    {
        public GameObject gameObject;
        public ContactPoint[] contacts;
        /// <summary>
        /// Never set, so it stays zero; Unity fills it with the relative linear velocity of the two
        /// colliders.
        /// </summary>
        public Vector3 relativeVelocity;
        public Collision(GameObject other, GameObject self)
        {
            gameObject = other;
            Vector3 a = self.transform.position, b = other.transform.position;
            contacts = new[] { new ContactPoint { point = (a + b) / 2, normal = (a - b).normalized } };
        }
        /// <summary>
        /// The first collider on the other object, where Unity gives the collider that was actually
        /// hit.
        /// </summary>
        public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
        public Transform transform { get { return gameObject.transform; } }
        /// <summary>
        /// Looks only on the other object itself, so a Rigidbody on a parent gives null here; Unity
        /// returns the body attached to the collider that was hit.
        /// </summary>
        public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask m) { return m.value; }
        public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        static IEnumerable<Collider> Colliders(int layerMask)
        {
            return Engine.SceneObjects().Where(g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0)
                .SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled && !c.destroyed).ToList();
        }

        public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit, Mathf.Infinity, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) { return Raycast(ray.origin, ray.direction, out hit, maxDistance, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask) { return Raycast(ray.origin, ray.direction, out hit, maxDistance, layerMask); }
        public static bool Raycast(Vector3 origin, Vector3 direction) { return Raycast(origin, direction, out _, Mathf.Infinity, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) { return Raycast(origin, direction, out _, maxDistance, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) { return Raycast(origin, direction, out hit, Mathf.Infinity, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) { return Raycast(origin, direction, out hit, maxDistance, DefaultRaycastLayers); }

        /// <summary>The nearest collider, taken as a sphere, that the ray enters within maxDistance.
        /// A collider that holds the origin is not hit, as in Unity.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = default(RaycastHit);
            Vector3 d = direction.normalized;
            float best = float.PositiveInfinity;
            foreach (var c in Colliders(layerMask))
            {
                Vector3 oc = origin - c.WorldCenter;
                float r = c.WorldRadius, b = Vector3.Dot(oc, d), q = oc.sqrMagnitude - r * r;
                if (q <= 0) continue;
                float disc = b * b - q;
                if (disc < 0) continue;
                float t = -b - (float)Math.Sqrt(disc);
                if (t < 0 || t > maxDistance || t >= best) continue;
                best = t;
                Vector3 p = origin + d * t;
                hit = new RaycastHit { collider = c, point = p, distance = t, normal = (p - c.WorldCenter).normalized };
            }
            return hit.collider != null;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius) { return OverlapSphere(position, radius, ~0); }
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            return Colliders(layerMask).Where(c => Vector3.Distance(c.WorldCenter, position) <= radius + c.WorldRadius).ToArray();
        }

        /// <summary>True when the move takes one of the body's solid colliders deeper into another's.</summary>
        static bool Blocked(Rigidbody rb, Vector3 move)
        {
            var own = rb.GetComponents<Collider>().Where(c => c.enabled && !c.isTrigger).ToList();
            if (own.Count == 0 || move == Vector3.zero) return false;
            foreach (var other in Colliders(~0).Where(o => !o.isTrigger && o.attachedRigidbody != rb))
                foreach (var c in own)
                {
                    float after = other.Distance(c.WorldCenter + move);
                    if (after < c.BodyRadius && after < other.Distance(c.WorldCenter) - 1e-4f) return true;
                }
            return false;
        }

        internal static void Simulate(float dt)
        {
            foreach (var rb in Engine.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody>()).ToList())
            {
                if (rb.isKinematic || rb.destroyed) continue;
                if (rb.drag > 0) rb.velocity *= Math.Max(0, 1 - rb.drag * dt);
                if (rb.angularDrag > 0) rb.angularVelocity *= Math.Max(0, 1 - rb.angularDrag * dt);
                if (!Blocked(rb, rb.velocity * dt)) rb.transform.position += rb.velocity * dt;
                if (rb.angularVelocity != Vector3.zero)
                {
                    Vector3 w = rb.angularVelocity;
                    rb.transform.rotation = Quaternion.AngleAxis(w.magnitude * dt * Mathf.Rad2Deg, w) * rb.transform.rotation;
                }
            }
        }
    }
}
