// Stand-in for the Unity engine (UnityEngine): bodies, sphere colliders, rays and the camera, with no
// simulation (nothing moves by itself, contacts come from the host), and sounds written as lines.
using System;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        internal float mass = 1;
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public Vector3 centerOfMass;

        // Изменение скорости за один шаг физики (0.02 с).
        static Vector3 Change(Vector3 force, ForceMode mode, float mass)
        {
            switch (mode)
            {
                case ForceMode.Impulse: return force / mass;
                case ForceMode.VelocityChange: return force;
                case ForceMode.Force: return force / mass * 0.02f;
                default: return force * 0.02f;
            }
        }

        /// <summary>
        /// Velocity changes at once; Unity gathers forces and applies them at the next physics
        /// step.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode) => velocity += Change(force, mode, mass);

        /// <summary>
        /// Torque is divided by mass; Unity scales the angular change by the body's inertia tensor
        /// instead.
        /// </summary>
        public void AddTorque(Vector3 torque, ForceMode mode) => angularVelocity += Change(torque, mode, mass);

        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
        {
            Vector3 away = transform.position - explosionPosition;
            if (away.magnitude <= explosionRadius)
                AddForce(away.normalized * explosionForce * (1 - away.magnitude / explosionRadius), ForceMode.Force);
        }
    }

    public class Collider : Component
    {
        /// <summary>
        /// Every collider is treated as a sphere of this radius. In Unity, Collider is an abstract
        /// base with no radius, which SphereCollider adds.
        /// </summary>
        public float radius = 0.5f;
    }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class Collision
    {
        public GameObject gameObject { get; }
        public Vector3 relativeVelocity { get; }
        public ContactPoint[] contacts { get; }

        public Collision(GameObject other, Vector3 relativeVelocity, Vector3 point)
        {
            gameObject = other;
            this.relativeVelocity = relativeVelocity;
            contacts = new[] { new ContactPoint { point = point } };
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Vector3 normal;
        public Collider collider;
    }

    public static class Physics
    {
        static Collider[] All() =>
            Object.FindObjectsOfType<GameObject>().Select(go => go.GetComponent<Collider>()).Where(c => c != null).ToArray();

        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float best = float.MaxValue;
            foreach (Collider c in All())
            {
                Vector3 oc = ray.origin - c.transform.position;
                float b = Vector3.Dot(oc, ray.direction);
                float disc = b * b - Vector3.Dot(oc, oc) + c.radius * c.radius;
                if (disc < 0) continue;
                float t = -b - (float)Math.Sqrt(disc);
                if (t < 0 || t >= best) continue;
                best = t;
                hitInfo.point = ray.origin + ray.direction * t;
                hitInfo.normal = (hitInfo.point - c.transform.position).normalized;
                hitInfo.collider = c;
            }
            return hitInfo.collider != null;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius) =>
            All().Where(c => (c.transform.position - position).magnitude <= radius + c.radius).ToArray();
    }

    // Перспектива 60 градусов по высоте, экран 800 x 600 от левого нижнего угла.
    public class Camera : Component
    {
        static Vector3 Local(Vector3 pixel, float depth)
        {
            float tan = (float)Math.Tan(Math.PI / 6);
            return new Vector3((pixel.x / 400 - 1) * tan * 4 / 3, (pixel.y / 300 - 1) * tan, 1) * depth;
        }

        public Ray ScreenPointToRay(Vector3 pos) => new Ray(transform.position, transform.rotation * Local(pos, 1));

        public Vector3 ScreenToWorldPoint(Vector3 position) => transform.TransformPoint(Local(position, position.z));
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class Material : Object
    {
        public Material(string name) { this.name = name; }
    }

    public class MeshRenderer : Component
    {
        public Material material;
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound " + clip + " from " + gameObject.name);

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("sound " + clip + " at " + position);
    }
}
