// Stand-in for the Unity engine's physics, kept plain: bodies of mass 1 moved by forces and
// gravity, colliders that are enabled or not, a ray cast against spheres of radius 0.5, the main
// camera's rays, and a navigation agent that walks straight to its destination.
using System;
using System.Linq;

namespace UnityEngine
{
    public static class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);

        // Hits the nearest enabled collider, each taken as a sphere of radius 0.5 at its object.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float nearest = float.MaxValue;
            Vector3 direction = ray.direction.normalized;
            foreach (Collider collider in Engine.Active<Collider>().Where(c => c.enabled))
            {
                Vector3 centre = collider.transform.position, toCentre = centre - ray.origin;
                float along = Vector3.Dot(toCentre, direction);
                float miss = Vector3.Dot(toCentre, toCentre) - along * along;
                float distance = along - (float)Math.Sqrt(Math.Max(0, 0.25f - miss));
                if (miss <= 0.25f && distance >= 0 && distance < nearest)
                {
                    nearest = distance;
                    hitInfo.point = ray.origin + direction * distance;
                    hitInfo.normal = (hitInfo.point - centre).normalized;
                }
            }
            return nearest < float.MaxValue;
        }

        internal static void Step(float deltaTime)
        {
            foreach (Rigidbody body in Engine.Active<Rigidbody>())
            {
                body.velocity += gravity * deltaTime;
                body.transform.position += body.velocity * deltaTime;
            }
            foreach (AI.NavMeshAgent agent in Engine.Active<AI.NavMeshAgent>().Where(a => a.enabled))
            {
                agent.Walk(deltaTime);
            }
        }
    }

    public struct Ray
    {
        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }

        public Vector3 origin { get; }

        public Vector3 direction { get; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }

        public Vector3 normal { get; set; }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }

        // Force changes the velocity at once by force x deltaTime.
        public void AddForce(float x, float y, float z) => velocity += new Vector3(x, y, z) * Time.deltaTime;

        public void AddRelativeForce(float x, float y, float z) => velocity += transform.rotation * new Vector3(x, y, z) * Time.deltaTime;
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
    }

    public class CapsuleCollider : Collider
    {
    }

    public class SphereCollider : Collider
    {
    }

    public class Collision
    {
        internal Collision(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; }
    }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        // Starts at the camera moved by the screen x along its right and y along its up, one unit
        // a pixel, and points along its forward.
        public Ray ScreenPointToRay(Vector3 pos)
        {
            Quaternion turn = transform.rotation;
            return new Ray(transform.position + turn * Vector3.right * pos.x + turn * Vector3.up * pos.y, turn * Vector3.forward);
        }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        private bool hasDestination;

        public Vector3 destination { get; private set; }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasDestination = true;
            return true;
        }

        // Walks straight toward the destination at 3.5 units a second.
        internal void Walk(float deltaTime)
        {
            if (hasDestination)
            {
                Vector3 left = destination - transform.position;
                float stride = 3.5f * deltaTime;
                transform.position += left.magnitude <= stride ? left : left.normalized * stride;
            }
        }
    }
}
