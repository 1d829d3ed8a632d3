// Stand-in for the Unity engine, not the engine: plain physics with axis-aligned boxes only.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Behaviour { }

    /// <summary>An axis-aligned box around its object's position.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        /// <summary>
        /// The box never turns or scales with its transform, unlike Unity's BoxCollider.
        /// </summary>
        internal Vector3 Low(Vector3 at) => at + center - size / 2;
        internal Vector3 High(Vector3 at) => at + center + size / 2;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    /// <summary>Falls with gravity and moves by its velocity each frame unless kinematic.</summary>
    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;
        internal BoxCollider touching;

        /// <summary>A force over one 0.02 s step on a mass of 1.</summary>
        public void AddForce(Vector3 force) => velocity += force * 0.02f;
    }

    public static class Physics
    {
        private static IEnumerable<BoxCollider> Boxes() => Engine.Live<BoxCollider>().Where(b => b.enabled);

        private static float Axis(Vector3 v, int i) => i == 0 ? v.x : i == 1 ? v.y : v.z;

        /// <summary>The nearest box that the ray enters within maxDistance; boxes that hold the origin are skipped.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = Mathf.Infinity)
        {
            hit = default;
            Vector3 d = direction.normalized;
            foreach (BoxCollider box in Boxes())
            {
                Vector3 low = box.Low(box.transform.position), high = box.High(box.transform.position);
                float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
                for (int i = 0; i < 3; i++)
                {
                    float o = Axis(origin, i), di = Axis(d, i);
                    if (di == 0) { if (o < Axis(low, i) || o > Axis(high, i)) exit = -1; continue; }
                    float t1 = (Axis(low, i) - o) / di, t2 = (Axis(high, i) - o) / di;
                    enter = System.Math.Max(enter, System.Math.Min(t1, t2));
                    exit = System.Math.Min(exit, System.Math.Max(t1, t2));
                }
                if (enter > 0 && enter <= exit && enter <= maxDistance)
                {
                    maxDistance = enter;
                    hit = new RaycastHit { collider = box, point = origin + d * enter };
                }
            }
            return hit.collider != null;
        }

        private static bool Overlap(BoxCollider a, Vector3 at, BoxCollider b)
        {
            Vector3 aLow = a.Low(at), aHigh = a.High(at), bLow = b.Low(b.transform.position), bHigh = b.High(b.transform.position);
            return Enumerable.Range(0, 3).All(i => Axis(aLow, i) < Axis(bHigh, i) && Axis(aHigh, i) > Axis(bLow, i));
        }

        /// <summary>Moves the bodies; one that would start to touch another box stops, and both sides get OnCollisionEnter.</summary>
        internal static void Step()
        {
            float dt = Time.deltaTime;
            if (dt == 0) return;
            foreach (Rigidbody body in Engine.Live<Rigidbody>().Where(b => !b.isKinematic).ToList())
            {
                body.velocity += Vector3.up * (-9.81f * dt);
                Vector3 next = body.transform.position + body.velocity * dt;
                BoxCollider own = body.GetComponent<BoxCollider>();
                BoxCollider wall = own == null || !own.enabled ? null : Boxes().FirstOrDefault(b => b.gameObject != body.gameObject && Overlap(own, next, b));
                if (wall == null)
                {
                    body.transform.position = next;
                    body.touching = null;
                    continue;
                }
                // The body stays where it was with all velocity dropped, short of the box by up to
                // one step's travel. Unity's solver resolves the contact instead.
                body.velocity = default;
                if (wall == body.touching) continue;
                body.touching = wall;
                foreach (MonoBehaviour m in body.gameObject.GetComponents<MonoBehaviour>()) Engine.Send(m, "OnCollisionEnter", new Collision { gameObject = wall.gameObject });
                foreach (MonoBehaviour m in wall.gameObject.GetComponents<MonoBehaviour>()) Engine.Send(m, "OnCollisionEnter", new Collision { gameObject = body.gameObject });
            }
        }
    }
}
