// Stand-in for Unity's physics: rigidbodies on a mass of 1 that fall under gravity and move by their
// velocities at each fixed step, colliders, raycasts against boxes along the world axes, and joints
// (not simulated). Contacts are not detected: the host hands them in.
using System;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }
    public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }
    public enum CollisionDetectionMode { Discrete, Continuous, ContinuousDynamic, ContinuousSpeculative }
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
        FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public RigidbodyConstraints constraints;
        public bool isKinematic;
        public float mass = 1;
        public RigidbodyInterpolation interpolation;
        public CollisionDetectionMode collisionDetectionMode;

        /// <summary>
        /// Torque here is divided by mass, unlike Unity, which divides torque by the body's inertia
        /// tensor.
        /// </summary>
        static Vector3 Change(Vector3 f, ForceMode mode, float mass)
        {
            switch (mode)
            {
                case ForceMode.Force: return f * Time.fixedDeltaTime / mass;
                case ForceMode.Acceleration: return f * Time.fixedDeltaTime;
                case ForceMode.Impulse: return f / mass;
                default: return f;
            }
        }
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) { if (!isKinematic) velocity += Change(force, mode, mass); }
        public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) { AddForce(new Vector3(x, y, z), mode); }
        public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) { AddForce(transform.rotation * force, mode); }
        public void AddRelativeForce(float x, float y, float z, ForceMode mode = ForceMode.Force) { AddRelativeForce(new Vector3(x, y, z), mode); }
        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { if (!isKinematic) angularVelocity += Change(torque, mode, mass); }
        public void AddTorque(float x, float y, float z, ForceMode mode = ForceMode.Force) { AddTorque(new Vector3(x, y, z), mode); }

        internal void Step(float dt)
        {
            if (isKinematic) return;
            // Only the y part of Physics.gravity is applied, and there is no useGravity switch,
            // unlike Unity, which applies the whole gravity vector to bodies that use gravity.
            velocity += new Vector3(0, Physics.gravity.y * dt, 0);
            RigidbodyConstraints c = constraints;
            if ((c & RigidbodyConstraints.FreezePositionX) != 0) velocity.x = 0;
            if ((c & RigidbodyConstraints.FreezePositionY) != 0) velocity.y = 0;
            if ((c & RigidbodyConstraints.FreezePositionZ) != 0) velocity.z = 0;
            if ((c & RigidbodyConstraints.FreezeRotationX) != 0) angularVelocity.x = 0;
            if ((c & RigidbodyConstraints.FreezeRotationY) != 0) angularVelocity.y = 0;
            if ((c & RigidbodyConstraints.FreezeRotationZ) != 0) angularVelocity.z = 0;
            transform.position += velocity * dt;
            float w = angularVelocity.magnitude;
            if (w > 0) transform.rotation = Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
        }
    }

    public class Collider : Behaviour
    {
        public bool isTrigger;
    }
    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
    }
    public class CapsuleCollider : Collider { }

    // Made by the host from the other object of a contact.
    public class Collision
    {
        public GameObject gameObject { get; private set; }
        public Transform transform { get { return gameObject.transform; } }
        public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
        public Rigidbody rigidbody { get { return gameObject.GetComponentInParent<Rigidbody>(); } }
        internal Collision(GameObject other) { gameObject = other; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        internal static void Step(float dt)
        {
            foreach (GameObject g in Host.objects.ToArray())
                if (g.activeInHierarchy) foreach (Rigidbody r in g.GetComponents<Rigidbody>()) r.Step(dt);
        }

        // The nearest enabled box collider within the distance.
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit();
            float best = maxDistance;
            bool found = false;
            foreach (GameObject g in Host.objects)
            {
                if (!g.activeInHierarchy) continue;
                foreach (BoxCollider b in g.GetComponents<BoxCollider>())
                {
                    if (!b.enabled) continue;
                    Vector3 s = b.transform.lossyScale;
                    Vector3 c = b.transform.position + Vector3.Scale(s, b.center), h = Vector3.Scale(s, b.size) / 2;
                    // Boxes are tested along the world axes, so their rotation is ignored. A ray
                    // that starts inside a box hits it at distance 0, unlike Unity, which does not
                    // detect colliders containing the ray's origin.
                    float near = 0, far = best;
                    if (!Slab(ray.origin.x, ray.direction.x, c.x, Math.Abs(h.x), ref near, ref far)) continue;
                    if (!Slab(ray.origin.y, ray.direction.y, c.y, Math.Abs(h.y), ref near, ref far)) continue;
                    if (!Slab(ray.origin.z, ray.direction.z, c.z, Math.Abs(h.z), ref near, ref far)) continue;
                    best = near; found = true;
                    hit = new RaycastHit { collider = b, distance = near };
                }
            }
            return found;
        }
        static bool Slab(float o, float d, float c, float h, ref float near, ref float far)
        {
            if (Math.Abs(d) < 1e-8f) return o >= c - h && o <= c + h;
            float t1 = (c - h - o) / d, t2 = (c + h - o) / d;
            if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
            near = Math.Max(near, t1); far = Math.Min(far, t2);
            return near <= far;
        }
    }

    public enum ConfigurableJointMotion { Locked, Limited, Free }

    // Not simulated: the host takes the grip away once its breakForce is lowered.
    public class Joint : Component
    {
        public Rigidbody connectedBody;
        public float breakForce = float.PositiveInfinity;
        public Vector3 anchor, connectedAnchor;
        public bool autoConfigureConnectedAnchor = true;
    }
    public class ConfigurableJoint : Joint
    {
        public ConfigurableJointMotion xMotion, yMotion, zMotion;
    }
}
