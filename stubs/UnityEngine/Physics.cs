// Stand-in for Unity's physics: axis-aligned box colliders around each object's world position,
// raycasts against them, trigger contacts, force-driven rigidbodies without gravity, and a
// top-down camera.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal Vector3 Min
        {
            get { return transform.position + center - size / 2; }
        }

        internal Vector3 Max
        {
            get { return transform.position + center + size / 2; }
        }

        internal bool Holds(Vector3 p)
        {
            Vector3 min = Min, max = Max;
            return p.x > min.x && p.x < max.x && p.y > min.y && p.y < max.y && p.z > min.z && p.z < max.z;
        }
    }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public Vector3 velocity;
        /// <summary>
        /// A force applied over one physics step changes velocity by force / mass x 0.02.
        /// </summary>
        public void AddForce(Vector3 force)
        {
            velocity += force / mass * Engine.FrameTime;
        }
    }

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
        public float distance;
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask)
        {
            return mask.value;
        }

        public static implicit operator LayerMask(int value)
        {
            return new LayerMask { value = value };
        }
    }

    public static class Physics
    {
        /// <summary>
        /// Every layer but 2, "Ignore Raycast".
        /// </summary>
        public const int DefaultRaycastLayers = ~(1 << 2);
        internal static readonly HashSet<(BoxCollider, BoxCollider)> contacts = new HashSet<(BoxCollider, BoxCollider)>();

        static IEnumerable<BoxCollider> Boxes(IEnumerable<GameObject> objects)
        {
            return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<BoxCollider>()).Where(b => b.enabled);
        }

        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            return Raycast(ray.origin, ray.direction, out hit, maxDistance, DefaultRaycastLayers);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
        {
            return Raycast(origin, direction, out hit, maxDistance, DefaultRaycastLayers);
        }

        /// <summary>
        /// The nearest box the ray enters within maxDistance on a layer of the mask; a box that
        /// holds the origin is not hit.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = new RaycastHit();
            Vector3 d = direction.normalized;
            float best = float.PositiveInfinity;
            foreach (BoxCollider box in Boxes(Engine.SceneObjects))
            {
                if ((layerMask & (1 << box.gameObject.layer)) == 0 || box.Holds(origin))
                {
                    continue;
                }
                float enter = Entry(origin, d, box.Min, box.Max);
                if (enter >= 0 && enter <= maxDistance && enter < best)
                {
                    best = enter;
                    hit = new RaycastHit { collider = box, point = origin + d * enter, distance = enter };
                }
            }
            return hit.collider != null;
        }

        static float Entry(Vector3 o, Vector3 d, Vector3 min, Vector3 max)
        {
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ds[i]) < 1e-9)
                {
                    if (os[i] < mins[i] || os[i] > maxs[i])
                    {
                        return -1;
                    }
                    continue;
                }
                float t1 = (mins[i] - os[i]) / ds[i], t2 = (maxs[i] - os[i]) / ds[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far && far >= 0 ? Math.Max(near, 0) : -1;
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            Vector3 amin = a.Min, amax = a.Max, bmin = b.Min, bmax = b.Max;
            return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
        }

        /// <summary>
        /// Sends OnTriggerEnter to both objects of each pair of boxes, one of them a trigger, that
        /// overlaps now and did not last frame.
        /// </summary>
        internal static void Contacts(List<GameObject> objects)
        {
            var boxes = Boxes(objects).ToList();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            var entered = new List<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    var pair = (boxes[i], boxes[j]);
                    if ((pair.Item1.isTrigger || pair.Item2.isTrigger) && pair.Item1.gameObject != pair.Item2.gameObject && Overlap(pair.Item1, pair.Item2))
                    {
                        now.Add(pair);
                        if (!contacts.Contains(pair))
                        {
                            entered.Add(pair);
                        }
                    }
                }
            }
            contacts.Clear();
            contacts.UnionWith(now);
            foreach (var (a, b) in entered)
            {
                Send(a.gameObject, b);
                Send(b.gameObject, a);
            }
        }

        static void Send(GameObject to, Collider other)
        {
            foreach (MonoBehaviour m in to.components.OfType<MonoBehaviour>().ToList())
            {
                m.Call("OnTriggerEnter", other);
            }
        }

        /// <summary>
        /// Forgets the contacts of these boxes, so they may enter what they touch again.
        /// </summary>
        internal static void Release(IEnumerable<BoxCollider> boxes)
        {
            var set = new HashSet<BoxCollider>(boxes);
            contacts.RemoveWhere(p => set.Contains(p.Item1) || set.Contains(p.Item2));
        }
    }

    /// <summary>
    /// A top-down view: a screen point is given in world x and z.
    /// </summary>
    public class Camera : Behaviour
    {
        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(new Vector3(position.x, transform.position.y, position.y), Vector3.down);
        }
    }
}
