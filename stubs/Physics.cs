// Stand-in for the Unity engine's physics and camera (Collider, Physics.Raycast, Ray, RaycastHit,
// Camera, CharacterController): colliders are boxes around their object's position.
using System;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
        /// <summary>
        /// The box's edge lengths, centred on the transform's position; the host may size it.
        /// </summary>
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point, normal;
    }

    public static class Physics
    {
        /// <summary>
        /// The nearest active collider whose box the ray enters within maxDistance.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float nearest = maxDistance;
            foreach(Collider collider in SceneManager.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.allComponents.OfType<Collider>()))
            {
                float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z };
                float[] direction = { ray.direction.x, ray.direction.y, ray.direction.z };
                float[] centre = { collider.transform.position.x, collider.transform.position.y, collider.transform.position.z };
                float[] half = { collider.size.x / 2, collider.size.y / 2, collider.size.z / 2 };
                float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
                int enterAxis = 0;
                for(int axis = 0; axis < 3; axis++)
                {
                    float low = centre[axis] - half[axis] - origin[axis], high = centre[axis] + half[axis] - origin[axis];
                    if(Math.Abs(direction[axis]) < 1e-9f)
                    {
                        if(low > 0 || high < 0)
                            exit = float.NegativeInfinity;
                        continue;
                    }
                    float t1 = low / direction[axis], t2 = high / direction[axis];
                    if(Math.Min(t1, t2) > enter)
                    {
                        enter = Math.Min(t1, t2);
                        enterAxis = axis;
                    }
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if(enter >= 0 && enter <= exit && enter <= nearest)
                {
                    nearest = enter;
                    float[] normal = new float[3];
                    normal[enterAxis] = direction[enterAxis] > 0 ? -1 : 1;
                    hitInfo.collider = collider;
                    hitInfo.point = ray.origin + ray.direction * enter;
                    hitInfo.normal = new Vector3(normal[0], normal[1], normal[2]);
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        /// <summary>
        /// The enabled camera on an active object tagged "MainCamera".
        /// </summary>
        public static Camera main
        {
            get
            {
                return SceneManager.objects.Where(o => o.activeInHierarchy && o.tag == "MainCamera")
                    .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
            }
        }

        /// <summary>
        /// A perspective ray: the screen centre goes straight along the camera's forward.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 pos)
        {
            float scale = (float)Math.Tan(fieldOfView * Math.PI / 360) / (Screen.height / 2f);
            Vector3 local = new Vector3((pos.x - Screen.width / 2f) * scale, (pos.y - Screen.height / 2f) * scale, 1);
            return new Ray(transform.position, transform.rotation * local);
        }
    }

    public class CharacterController : Component
    {
        /// <summary>
        /// Unity's SimpleMove ignores the y component, applies gravity, stops at colliders and
        /// returns whether the controller is grounded. This stub adds speed times the fixed
        /// deltaTime to the position on all three axes.
        /// </summary>
        public void SimpleMove(Vector3 speed)
        {
            transform.position = transform.position + speed * Time.deltaTime;
        }
    }
}
