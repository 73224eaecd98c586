// Stand-in for Unity's physics, cameras and input (UnityEngine), not Unity itself. Colliders are
// axis-aligned boxes for rays only; nothing is simulated. Input and the screen size are set by the host.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public class WheelCollider : Collider
    {
        public float motorTorque, brakeTorque, steerAngle;

        /// <summary>The wheel's place, turned by its steering angle.</summary>
        public void GetWorldPose(out Vector3 pos, out Quaternion quat)
        {
            pos = transform.position;
            quat = transform.rotation * Quaternion.Euler(new Vector3(0, steerAngle, 0));
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 centerOfMass;
    }

    public class Collision
    {
        public Collider collider;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Vector3 point, normal;
    }

    public static class Physics
    {
        /// <summary>The nearest enabled collider of an active object that the ray enters.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            foreach (var go in Engine.objects.Where(o => o.activeInHierarchy))
                foreach (var c in go.components.OfType<Collider>().Where(c => c.enabled))
                {
                    var box = c as BoxCollider;
                    var center = go.transform.TransformPoint(box == null ? Vector3.zero : box.center);
                    var size = Vector3.Scale(go.transform.lossyScale, box == null ? Vector3.one : box.size);
                    if (Enter(ray, center, size, out float distance, out Vector3 normal)
                        && (hitInfo.collider == null || distance < hitInfo.distance))
                        hitInfo = new RaycastHit { collider = c, distance = distance, point = ray.origin + ray.direction * distance, normal = normal };
                }
            return hitInfo.collider != null;
        }

        static bool Enter(Ray ray, Vector3 center, Vector3 size, out float near, out Vector3 normal)
        {
            near = float.NegativeInfinity;
            float far = float.PositiveInfinity;
            normal = Vector3.zero;
            for (int i = 0; i < 3; i++)
            {
                float o = ray.origin[i], d = ray.direction[i];
                float min = center[i] - Math.Abs(size[i]) / 2, max = center[i] + Math.Abs(size[i]) / 2;
                if (Math.Abs(d) < 1e-9)
                {
                    if (o < min || o > max) return false;
                    continue;
                }
                float t1 = (min - o) / d, t2 = (max - o) / d;
                if (Math.Min(t1, t2) > near)
                {
                    near = Math.Min(t1, t2);
                    normal = i == 0 ? new Vector3(-Math.Sign(d), 0, 0) : i == 1 ? new Vector3(0, -Math.Sign(d), 0) : new Vector3(0, 0, -Math.Sign(d));
                }
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far && near >= 0;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        /// <summary>The enabled camera on an active object tagged "MainCamera".</summary>
        public static Camera main => Engine.objects
            .Where(o => o.activeInHierarchy && o.tag == "MainCamera")
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        /// <summary>A ray from the camera through a screen point, in pixels from the bottom left.</summary>
        public Ray ScreenPointToRay(Vector3 p)
        {
            float t = (float)Math.Tan(fieldOfView * Math.PI / 360);
            var d = new Vector3((2 * p.x / Screen.width - 1) * t * Screen.width / Screen.height, (2 * p.y / Screen.height - 1) * t, 1);
            return new Ray(transform.position, transform.rotation * d);
        }
    }

    public static class Screen
    {
        public static int width = 800, height = 600;
    }

    public enum TouchPhase { Stationary, Ended }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
        public float deltaTime;
    }

    /// <summary>Set by the host: the touches of this frame, the tilt, and a mouse click for one frame.</summary>
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static Vector3 acceleration;
        public static Vector3 mousePosition;
        public static bool mouseButtonDown;

        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseButtonDown;
    }
}
