// Stand-in for UnityEngine's physics queries (Physics, RaycastHit, LayerMask, QueryTriggerInteraction, CollisionFlags)
// and the contact data handed to scripts (Collision, ContactPoint, ControllerColliderHit).
// There is no physics engine: every query tests the world axis-aligned bounding box of each enabled collider on an
// active GameObject. A ray uses the slab test; a sphere or capsule sweep is a ray from the shape's centre against the
// collider's box grown by the shape's half extents; overlap tests measure the distance from the shape to the box.
// Contacts use the same boxes: CharacterController.Move pushes out of solid ones, and after each fixed step the
// character controllers' boxes meet the trigger boxes (SendTriggerMessages).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum QueryTriggerInteraction
    {
        UseGlobal = 0,
        Ignore = 1,
        Collide = 2
    }

    [Flags]
    public enum CollisionFlags
    {
        None = 0,
        Sides = 1,
        Above = 2,
        Below = 4
    }

    public struct RaycastHit
    {
        internal Collider m_Collider;

        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get { return m_Collider; } }
        public Transform transform { get { return m_Collider != null ? m_Collider.transform : null; } }
    }

    public struct ContactPoint
    {
        public ContactPoint(Vector3 point, Vector3 normal)
        {
            this.point = point;
            this.normal = normal;
        }

        public Vector3 point { get; }
        public Vector3 normal { get; }
    }

    // The data of OnCollisionEnter, which needs a rigid body in motion: none here sends it.
    public class Collision
    {
        public Collision(Collider collider, ContactPoint[] contacts)
        {
            this.collider = collider;
            this.contacts = contacts;
        }

        public Collider collider { get; }
        public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
        public ContactPoint[] contacts { get; }
    }

    // What CharacterController.Move tells its object of each collider it met.
    public class ControllerColliderHit
    {
        public ControllerColliderHit(CharacterController controller, Collider collider, Vector3 point, Vector3 normal)
        {
            this.controller = controller;
            this.collider = collider;
            this.point = point;
            this.normal = normal;
        }

        public CharacterController controller { get; }
        public Collider collider { get; }
        public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
        public Vector3 point { get; }
        public Vector3 normal { get; }
    }

    // Layer names of the project: Unity's built-in ones and the user layers that the game asks for.
    public struct LayerMask
    {
        static readonly string[] names = new string[32];

        static LayerMask()
        {
            names[0] = "Default";
            names[1] = "TransparentFX";
            names[2] = "Ignore Raycast";
            names[4] = "Water";
            names[5] = "UI";
            names[8] = "CharacterCollision";
            names[9] = "Projectile";
            names[10] = "DoNotSquish";
            names[11] = "LevelInfo";
            names[12] = "EffectsHand";
        }

        public static int NameToLayer(string layerName)
        {
            return Array.IndexOf(names, layerName);
        }
    }

    public static class Physics
    {
        public const int IgnoreRaycastLayer = 1 << 2;
        public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;
        public const int AllLayers = ~0;

        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

        // Raycasts
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
        {
            RaycastHit hit;
            return Raycast(origin, direction, out hit, maxDistance, DefaultRaycastLayers);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            return Nearest(Cast(origin, direction, Vector3.zero, maxDistance, layerMask, QueryTriggerInteraction.UseGlobal, false), out hitInfo);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
        }

        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance)
        {
            return Cast(ray.origin, ray.direction, Vector3.zero, maxDistance, DefaultRaycastLayers, QueryTriggerInteraction.UseGlobal, false).ToArray();
        }

        // Sweeps
        public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float maxDistance)
        {
            Vector3 half = new Vector3(radius, radius, radius);
            return Cast(origin, direction, half, maxDistance, DefaultRaycastLayers, QueryTriggerInteraction.UseGlobal, true).ToArray();
        }

        public static int SphereCastNonAlloc(Vector3 origin, float radius, Vector3 direction, RaycastHit[] results, float maxDistance)
        {
            Vector3 half = new Vector3(radius, radius, radius);
            List<RaycastHit> hits = Cast(origin, direction, half, maxDistance, DefaultRaycastLayers, QueryTriggerInteraction.UseGlobal, true);
            int count = Math.Min(hits.Count, results.Length);
            for (int i = 0; i < count; i++) results[i] = hits[i];
            return count;
        }

        public static RaycastHit[] CapsuleCastAll(Vector3 point1, Vector3 point2, float radius, Vector3 direction, float maxDistance)
        {
            Vector3 half = Abs(point2 - point1) * 0.5f + new Vector3(radius, radius, radius);
            return Cast((point1 + point2) * 0.5f, direction, half, maxDistance, DefaultRaycastLayers, QueryTriggerInteraction.UseGlobal, true).ToArray();
        }

        // Overlaps
        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return OverlapSphere(position, radius, AllLayers);
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            List<Collider> found = new List<Collider>();
            foreach (Collider c in Candidates(layerMask, QueryTriggerInteraction.UseGlobal))
            {
                if (c.bounds.SqrDistance(position) <= radius * radius) found.Add(c);
            }
            return found.ToArray();
        }

        public static bool CheckCapsule(Vector3 start, Vector3 end, float radius, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
        {
            foreach (Collider c in Candidates(layerMask, queryTriggerInteraction))
            {
                Bounds grown = c.bounds;
                grown.extents += new Vector3(radius, radius, radius);
                if (grown.Contains(start) || grown.Contains(end)) return true;
                Vector3 along = end - start;
                float length = along.magnitude;
                float entry;
                Vector3 normal;
                if (length > 0f && Slab(start, along / length, grown, out entry, out normal) && entry <= length) return true;
            }
            return false;
        }

        // The pairs of a character controller and a trigger whose boxes overlapped after the last fixed step.
        static List<KeyValuePair<Collider, Collider>> touching = new List<KeyValuePair<Collider, Collider>>();

        // After each fixed step: OnTriggerEnter to both objects when a character controller's box starts overlapping
        // an enabled trigger's box, OnTriggerExit when it stops, each object given the other's collider. A pair whose
        // object was deactivated or destroyed (or whose collider was disabled) is dropped without a message.
        internal static void SendTriggerMessages()
        {
            List<Collider> live = Candidates(AllLayers, QueryTriggerInteraction.Collide);
            List<KeyValuePair<Collider, Collider>> now = new List<KeyValuePair<Collider, Collider>>();
            foreach (Collider controller in live)
            {
                if (!(controller is CharacterController)) continue;
                foreach (Collider trigger in live)
                {
                    if (trigger.isTrigger && trigger.gameObject != controller.gameObject && Meet(controller, trigger) &&
                        Depenetration(controller.bounds, trigger.bounds) != Vector3.zero)
                        now.Add(new KeyValuePair<Collider, Collider>(controller, trigger));
                }
            }
            foreach (KeyValuePair<Collider, Collider> pair in touching)
                if (!now.Contains(pair) && live.Contains(pair.Key) && live.Contains(pair.Value)) Tell(pair, "OnTriggerExit");
            List<KeyValuePair<Collider, Collider>> before = touching;
            touching = now;
            foreach (KeyValuePair<Collider, Collider> pair in now)
                if (!before.Contains(pair)) Tell(pair, "OnTriggerEnter");
        }

        static void Tell(KeyValuePair<Collider, Collider> pair, string message)
        {
            pair.Key.gameObject.SendMessage(message, pair.Value, SendMessageOptions.DontRequireReceiver);
            pair.Value.gameObject.SendMessage(message, pair.Key, SendMessageOptions.DontRequireReceiver);
        }

        // The project's layer collision matrix: the character (CharacterCollision) and the fireballs (Projectile) do
        // not meet, as the character's own casts leave both out; a fireball finds its thrower with its casts. Every
        // other pair of layers meets.
        internal static bool Meet(Collider a, Collider b)
        {
            int character = LayerMask.NameToLayer("CharacterCollision"), projectile = LayerMask.NameToLayer("Projectile");
            int la = a.gameObject.layer, lb = b.gameObject.layer;
            return !(la == character && lb == projectile || la == projectile && lb == character);
        }

        // The shortest move that takes box a out of box b: along the axis of least overlap, out through the nearer
        // face; zero when they do not overlap (touching faces do not).
        internal static Vector3 Depenetration(Bounds a, Bounds b)
        {
            Vector3 push = Vector3.zero;
            float least = float.PositiveInfinity;
            for (int axis = 0; axis < 3; axis++)
            {
                float up = Axis(b.max, axis) - Axis(a.min, axis), down = Axis(a.max, axis) - Axis(b.min, axis);
                if (up <= 0f || down <= 0f) return Vector3.zero;
                float d = up <= down ? up : -down;
                if (Math.Abs(d) >= least) continue;
                least = Math.Abs(d);
                push = new Vector3(axis == 0 ? d : 0f, axis == 1 ? d : 0f, axis == 2 ? d : 0f);
            }
            return push;
        }

        // The enabled colliders on active GameObjects whose layer is in the mask, with triggers as asked.
        internal static List<Collider> Candidates(int layerMask, QueryTriggerInteraction triggers)
        {
            List<Collider> list = new List<Collider>();
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                if (!c.enabled || !c.gameObject.activeInHierarchy) continue;
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                if (c.isTrigger && triggers == QueryTriggerInteraction.Ignore) continue;
                list.Add(c);
            }
            return list;
        }

        // A box of the given half extents (zero for a ray) moved from origin along direction. Hits come back nearest
        // first. A ray starting inside a box does not hit it; a sweep starting inside reports it at distance 0 with a
        // zero point and the normal against the sweep, as Unity does.
        static List<RaycastHit> Cast(Vector3 origin, Vector3 direction, Vector3 half, float maxDistance, int layerMask,
                                     QueryTriggerInteraction triggers, bool sweep)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            if (direction.sqrMagnitude == 0f) return hits;
            Vector3 dir = direction.normalized;
            foreach (Collider c in Candidates(layerMask, triggers))
            {
                Bounds box = c.bounds;
                Bounds grown = box;
                grown.extents += half;
                RaycastHit hit = new RaycastHit();
                hit.m_Collider = c;
                if (grown.Contains(origin))
                {
                    if (!sweep) continue;
                    hit.distance = 0f;
                    hit.point = Vector3.zero;
                    hit.normal = -dir;
                    hits.Add(hit);
                    continue;
                }
                float entry;
                Vector3 normal;
                if (!Slab(origin, dir, grown, out entry, out normal) || entry > maxDistance) continue;
                hit.distance = entry;
                hit.normal = normal;
                hit.point = box.ClosestPoint(origin + dir * entry);
                hits.Add(hit);
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits;
        }

        static bool Nearest(List<RaycastHit> hits, out RaycastHit hitInfo)
        {
            hitInfo = hits.Count > 0 ? hits[0] : new RaycastHit();
            return hits.Count > 0;
        }

        // Slab test of a ray starting outside the box: the entry distance and the normal of the face entered.
        internal static bool Slab(Vector3 origin, Vector3 dir, Bounds box, out float entry, out Vector3 normal)
        {
            Vector3 lo = box.min, hi = box.max;
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            normal = Vector3.zero;
            entry = 0f;
            for (int axis = 0; axis < 3; axis++)
            {
                float o = Axis(origin, axis), d = Axis(dir, axis), l = Axis(lo, axis), h = Axis(hi, axis);
                if (Math.Abs(d) < 1e-12f)
                {
                    if (o < l || o > h) return false;
                    continue;
                }
                float t1 = (l - o) / d, t2 = (h - o) / d;
                float sign = -1f;
                if (t1 > t2) { float t = t1; t1 = t2; t2 = t; sign = 1f; }
                if (t1 > tmin)
                {
                    tmin = t1;
                    normal = new Vector3(axis == 0 ? sign : 0f, axis == 1 ? sign : 0f, axis == 2 ? sign : 0f);
                }
                if (t2 < tmax) tmax = t2;
                if (tmin > tmax) return false;
            }
            if (tmin < 0f) return false;
            entry = tmin;
            return true;
        }

        static float Axis(Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }

        static Vector3 Abs(Vector3 v) { return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z)); }
    }
}
