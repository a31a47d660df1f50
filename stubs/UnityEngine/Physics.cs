// Stand-in for the Unity engine, which no registry serves: its 2D and 3D bodies, 2D colliders,
// layers and joint, only the members that src/ calls. Engine.cs moves the bodies each frame.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodySleepMode2D
    {
        NeverSleep,
        StartAwake
    }

    public enum ForceMode2D
    {
        Force,
        Impulse
    }

    public enum ForceMode
    {
        Force,
        Impulse
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public float mass = 1;
        public RigidbodySleepMode2D sleepMode = RigidbodySleepMode2D.StartAwake;

        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }

        public void AddForce(Vector2 force, ForceMode2D mode) =>
            velocity += force / mass * (mode == ForceMode2D.Impulse ? 1 : Time.fixedDeltaTime);

        /// <summary>
        /// Divides torque by mass. Unity divides it by the body's rotational inertia, so spin rates
        /// here differ from the engine's.
        /// </summary>
        public void AddTorque(float torque) => angularVelocity += torque / mass * Time.fixedDeltaTime;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public float mass = 1;

        public void AddForce(Vector3 force, ForceMode mode) =>
            velocity += force / mass * (mode == ForceMode.Impulse ? 1 : Time.fixedDeltaTime);

        public void AddTorque(Vector3 torque) => angularVelocity += torque / mass * Time.fixedDeltaTime;
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;

        public abstract Bounds bounds { get; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        public override Bounds bounds => new Bounds(transform.position, size);
    }

    public class DistanceJoint2D : Behaviour
    {
        public Rigidbody2D connectedBody;
        public float distance = 1;
    }

    public struct LayerMask
    {
        // Unity's built-in layers; each new name takes the next free user layer from 8.
        static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null };

        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;

        public static implicit operator LayerMask(int value) => new LayerMask { value = value };

        /// <summary>
        /// An unknown name is added to the list and given the next index. Unity returns -1 for a
        /// layer name that is not defined.
        /// </summary>
        public static int NameToLayer(string name)
        {
            if (!names.Contains(name))
            {
                names.Add(name);
            }
            return names.IndexOf(name);
        }

        public static int GetMask(params string[] layerNames) => layerNames.Aggregate(0, (mask, n) => mask | 1 << NameToLayer(n));
    }

    public struct ContactFilter2D
    {
        public LayerMask layerMask;
        public bool useLayerMask;
        public bool useDepth;
        public bool useNormalAngle;
        public bool useOutsideDepth;
        public bool useOutsideNormalAngle;
    }

    public static class Physics2D
    {
        // 2D physics ignores z.
        internal static bool overlap(Collider2D a, Collider2D b)
        {
            Bounds p = a.bounds;
            Bounds q = b.bounds;
            return p.min.x <= q.max.x && q.min.x <= p.max.x && p.min.y <= q.max.y && q.min.y <= p.max.y;
        }

        /// <summary>
        /// This stub tests only the axis-aligned bounds boxes and ignores the depth and
        /// normal-angle flags. Unity checks the actual collider shapes and applies those filter
        /// settings.
        /// </summary>
        public static int OverlapCollider(Collider2D collider, ContactFilter2D contactFilter, Collider2D[] results)
        {
            int count = 0;
            foreach (Collider2D c in Engine.live().OfType<Collider2D>())
            {
                bool inMask = !contactFilter.useLayerMask || (contactFilter.layerMask & 1 << c.gameObject.layer) != 0;
                if (count < results.Length && c != collider && inMask && overlap(collider, c))
                {
                    results[count++] = c;
                }
            }
            return count;
        }
    }
}
