// Stand-in for the Unity engine's physics, cameras, UI and navigation: nothing is simulated. The host
// sends trigger and collision messages as the physics engine would; rays test the colliders' boxes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public Vector3 size = Vector3.one;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collision
    {
        public Collider collider;
        public Rigidbody rigidbody;
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;
    }

    public static class Physics
    {
        internal static readonly List<(Collider trigger, Collider other)> overlaps = new List<(Collider, Collider)>();

        /// <summary>The other collider starts overlapping the trigger: OnTriggerEnter, then OnTriggerStay each frame.</summary>
        public static void BeginOverlap(Collider trigger, Collider other)
        {
            overlaps.Add((trigger, other));
            trigger.gameObject.SendMessage("OnTriggerEnter", other);
        }

        public static void EndOverlap(Collider trigger, Collider other)
        {
            overlaps.Remove((trigger, other));
            if (trigger.gameObject.activeInHierarchy) trigger.gameObject.SendMessage("OnTriggerExit", other);
        }

        internal static void SendStays()
        {
            if (Time.timeScale == 0f) return;
            foreach (var (trigger, other) in overlaps.ToList())
                if (trigger && other && trigger.gameObject.activeInHierarchy && other.gameObject.activeInHierarchy)
                    trigger.gameObject.SendMessage("OnTriggerStay", other);
        }

        /// <summary>Tests the ray against every active collider's box and gives the nearest hit.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default(RaycastHit);
            float best = float.MaxValue;
            foreach (var c in Object.FindObjectsOfType<Collider>())
            {
                var min = c.transform.position - c.size / 2f;
                var max = min + c.size;
                float near = 0f, far = float.MaxValue;
                bool miss = false;
                for (int i = 0; i < 3 && !miss; i++)
                {
                    float o = Axis(ray.origin, i), d = Axis(ray.direction, i), lo = Axis(min, i), hi = Axis(max, i);
                    if (d == 0f) { miss = o < lo || o > hi; continue; }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                    miss = near > far;
                }
                if (miss || near >= best) continue;
                best = near;
                hitInfo = new RaycastHit { point = ray.origin + ray.direction * near, collider = c };
            }
            return hitInfo.collider != null;
        }

        static float Axis(Vector3 v, int i) { return i == 0 ? v.x : i == 1 ? v.y : v.z; }
    }

    public class Camera : Behaviour
    {
        public static Camera main { get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); } }

        /// <summary>A plain top-down mapping: screen (x, y) is the world point (x, ?, y) seen from the camera's height.</summary>
        public Ray ScreenPointToRay(Vector3 position) { return new Ray(new Vector3(position.x, transform.position.y, position.y), Vector3.down); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.black;
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1f;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.AI
{
    public struct NavMeshHit
    {
        public Vector3 position;
    }

    public static class NavMesh
    {
        /// <summary>The walkable ground is the plane y 0, as in the host's scene: the nearest point is the one under the
        /// sampled position; false, with an empty hit, when that is farther than maxDistance.</summary>
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = default(NavMeshHit);
            if (Math.Abs(sourcePosition.y) > maxDistance) return false;
            hit.position = new Vector3(sourcePosition.x, 0f, sourcePosition.z);
            return true;
        }
    }

    /// <summary>Walks straight toward its destination each frame and keeps hasPath until it arrives.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public Vector3 destination;
        public bool hasPath { get; private set; }
        /// <summary>A path is found at once in SetDestination, so none is ever pending.</summary>
        public bool pathPending { get { return false; } }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasPath = Vector3.Distance(transform.position, target) > 0.01f;
            return true;
        }

        void Update()
        {
            if (!hasPath) return;
            transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
            hasPath = Vector3.Distance(transform.position, destination) > 0.01f;
        }
    }
}
