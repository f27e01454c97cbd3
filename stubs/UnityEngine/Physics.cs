// Stand-in for the Unity engine, not the engine: physics, simplified. Every Collider is a sphere of
// its radius around its transform's position. After FixedUpdate, a pair that starts to overlap
// sends OnTriggerEnter to both objects when either is a trigger, else OnCollisionEnter unless
// IgnoreCollision turned the pair off; a trigger pair that stops overlapping sends OnTriggerExit.
// A Rigidbody only keeps its velocity: nothing moves bodies, the host does.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Behaviour
    {
        public bool isTrigger;
        public float radius = 0.5f;
    }

    public class CharacterController : Collider
    {
        public Vector3 center;
        public float height = 2;
    }

    public class Collision
    {
        public Collision(Collider collider)
        {
            this.collider = collider;
        }

        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        /// <summary>Mass 1: the force acts for one physics step.</summary>
        public void AddForce(Vector3 force)
        {
            velocity += force * Time.fixedDeltaTime;
        }
    }

    public static class LayerMask
    {
        static readonly Dictionary<string, int> layers = new Dictionary<string, int>();

        /// <summary>Each new name gets the next user layer, from 8.</summary>
        public static int NameToLayer(string layerName)
        {
            // Unity's NameToLayer returns -1 for a name that is not a defined layer. This stub
            // never does: an unknown name is stored and given the next number, so later calls with
            // that name return the same layer.
            if (!layers.TryGetValue(layerName, out int layer))
                layers[layerName] = layer = 8 + layers.Count;
            return layer;
        }
    }

    public static class Physics
    {
        static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static (Collider, Collider) Pair(Collider a, Collider b) => a.id < b.id ? (a, b) : (b, a);

        static List<Collider> Colliders() => Engine.objects.Where(o => o.activeInHierarchy)
            .SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();

        static bool Reaches(Collider collider, Vector3 position, float radius) =>
            Vector3.Distance(collider.transform.position, position) < collider.radius + radius;

        static Collider[] Within(Vector3 position, float radius, int layerMask) =>
            Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0 && Reaches(c, position, radius)).ToArray();

        public static bool CheckSphere(Vector3 position, float radius, int layerMask) => Within(position, radius, layerMask).Length > 0;

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask) => Within(position, radius, layerMask);

        public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true)
        {
            if (ignore)
                ignored.Add(Pair(collider1, collider2));
            else
                ignored.Remove(Pair(collider1, collider2));
        }

        public static bool GetIgnoreCollision(Collider collider1, Collider collider2) => ignored.Contains(Pair(collider1, collider2));

        internal static void Step()
        {
            List<Collider> all = Colliders();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
            {
                for (int j = i + 1; j < all.Count; j++)
                {
                    if (all[i].gameObject != all[j].gameObject && Reaches(all[i], all[j].transform.position, all[j].radius))
                        now.Add(Pair(all[i], all[j]));
                }
            }
            foreach (var (a, b) in now.Except(touching))
            {
                if (a.isTrigger || b.isTrigger)
                {
                    Send(a, "OnTriggerEnter", b);
                    Send(b, "OnTriggerEnter", a);
                }
                else if (!ignored.Contains((a, b)))
                {
                    Send(a, "OnCollisionEnter", new Collision(b));
                    Send(b, "OnCollisionEnter", new Collision(a));
                }
            }
            foreach (var (a, b) in touching.Except(now).Where(p => all.Contains(p.Item1) && all.Contains(p.Item2)))
            {
                if (a.isTrigger || b.isTrigger)
                {
                    Send(a, "OnTriggerExit", b);
                    Send(b, "OnTriggerExit", a);
                }
            }
            touching = now;
        }

        static void Send(Collider to, string message, object argument)
        {
            foreach (MonoBehaviour behaviour in to.gameObject.components.OfType<MonoBehaviour>().ToList())
                Engine.Send(behaviour, message, argument);
        }
    }
}
