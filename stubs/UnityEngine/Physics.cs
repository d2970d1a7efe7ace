// Stand-in for Unity's UnityEngine physics and camera: colliders as boxes, Physics.Raycast, CharacterController.Move, Camera.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            return Raycast(ray, out hitInfo, float.PositiveInfinity);
        }

        /// <summary>
        /// The nearest active collider box that the ray crosses within maxDistance.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float nearest = maxDistance;
            foreach (Collider c in Collider.Active())
            {
                float distance;
                // A ray that starts inside a box hits it here at distance 0; Unity does not report
                // a collider that contains the ray's origin.
                if (Collider.Sweep(ray.origin, ray.direction, c.worldCenter, c.extents, nearest, out distance))
                {
                    nearest = distance;
                    hitInfo.collider = c;
                    hitInfo.point = ray.origin + ray.direction * distance;
                }
            }
            return hitInfo.collider != null;
        }
    }

    /// <summary>
    /// A box around its object's position, not turned with it.
    /// </summary>
    public class Collider : Component
    {
        public bool enabled = true;

        /// <summary>
        /// The base Collider has no size, so a Raycast never hits it.
        /// </summary>
        internal virtual Vector3 extents { get { return Vector3.zero; } }
        internal virtual Vector3 worldCenter { get { return transform.position; } }

        internal static List<Collider> Active()
        {
            return Host.objects.Where(go => go.activeInHierarchy)
                .SelectMany(go => go.components.OfType<Collider>()).Where(c => c.enabled).ToList();
        }

        /// <summary>
        /// Where along from + path * s, for s in 0..length, the point first enters the open box.
        /// </summary>
        internal static bool Sweep(Vector3 from, Vector3 path, Vector3 center, Vector3 half, float length, out float enter)
        {
            enter = 0;
            float exit = length;
            for (int axis = 0; axis < 3; axis++)
            {
                float lo = center[axis] - half[axis], hi = center[axis] + half[axis];
                if (Math.Abs(path[axis]) < 1e-9f)
                {
                    if (from[axis] <= lo || from[axis] >= hi)
                        return false;
                    continue;
                }
                float a = (lo - from[axis]) / path[axis], b = (hi - from[axis]) / path[axis];
                enter = Math.Max(enter, Math.Min(a, b));
                exit = Math.Min(exit, Math.Max(a, b));
                if (enter >= exit)
                    return false;
            }
            return true;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = new Vector3(1, 1, 1);

        /// <summary>
        /// The size is not scaled or turned by the transform, unlike Unity's BoxCollider.
        /// </summary>
        internal override Vector3 extents { get { return size / 2; } }
        internal override Vector3 worldCenter { get { return transform.position + center; } }
    }

    public enum CollisionFlags { None = 0, CollidedBelow = 4 }

    public class ControllerColliderHit
    {
        public Collider collider;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class CharacterController : Collider
    {
        const float Skin = 0.02f;

        public float height = 2;
        public float radius = 0.5f;
        public Vector3 center = Vector3.zero;

        public Vector3 velocity { get; private set; }

        /// <summary>
        /// A box, not Unity's capsule.
        /// </summary>
        internal override Vector3 extents { get { return new Vector3(radius, height / 2, radius); } }
        internal override Vector3 worldCenter { get { return transform.position + center; } }

        /// <summary>
        /// Sweeps the box from its place by motion. A collider met from above, or rested on, stops
        /// the fall on its top and gives CollidedBelow; every collider met is reported to
        /// OnControllerColliderHit.
        /// </summary>
        public CollisionFlags Move(Vector3 motion)
        {
            Vector3 start = worldCenter, end = start + motion, half = extents;
            List<Collider> others = Active().Where(c => !Within(c.transform)).ToList();
            var met = new List<Collider>();
            float ground = float.NegativeInfinity;
            foreach (Collider other in others)
            {
                Vector3 c = other.worldCenter, reach = other.extents + half;
                float top = c.y + other.extents.y;
                if (motion.y <= 0 && start.y - half.y >= top - Skin && end.y - half.y <= top + Skin
                    && Math.Abs(end.x - c.x) < reach.x && Math.Abs(end.z - c.z) < reach.z)
                {
                    ground = Math.Max(ground, top);
                    met.Add(other);
                }
            }
            CollisionFlags flags = CollisionFlags.None;
            if (met.Count > 0)
            {
                end.y = ground + half.y;
                flags = CollisionFlags.CollidedBelow;
            }
            float enter;
            // Sides and ceilings do not block the move here; they are only reported. Only
            // CollidedBelow is ever returned, while Unity's CharacterController also slides along
            // sides and sets the Sides and Above flags.
            met.AddRange(others.Where(o => !met.Contains(o) && Sweep(start, end - start, o.worldCenter, o.extents + half, 1, out enter)));
            transform.position = end - center;
            velocity = Time.deltaTime > 0 ? (end - start) / Time.deltaTime : Vector3.zero;
            foreach (Collider other in met)
                gameObject.Send("OnControllerColliderHit", new object[] { new ControllerColliderHit { collider = other } }, SendMessageOptions.DontRequireReceiver);
            return flags;
        }

        bool Within(Transform other)
        {
            for (Transform t = other; t != null; t = t.parent)
                if (t == transform)
                    return true;
            return false;
        }
    }

    /// <summary>
    /// A plain orthographic view along the camera's forward, the screen's centre on the camera's
    /// position; orthographicSize is half the screen's height in world units.
    /// </summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        /// <summary>
        /// The enabled Camera on the active object tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get
            {
                return Host.objects.Where(go => go.tag == "MainCamera" && go.activeInHierarchy)
                    .Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
            }
        }

        float UnitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }

        /// <summary>
        /// Only an orthographic view is computed, whatever projection Unity's Camera would use.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            var local = new Vector3((position.x - Screen.width / 2f) * UnitsPerPixel, (position.y - Screen.height / 2f) * UnitsPerPixel, 0);
            return new Ray(transform.position + transform.rotation * local, transform.rotation * Vector3.forward);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3(local.x / UnitsPerPixel + Screen.width / 2f, local.y / UnitsPerPixel + Screen.height / 2f, local.z);
        }
    }
}
