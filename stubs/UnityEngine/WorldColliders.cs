// Stand-in for UnityEngine's colliders and bodies: Collider, BoxCollider, SphereCollider, MeshCollider,
// CharacterController and Rigidbody. Each collider reports its world axis-aligned bounding box (bounds), which is
// all that the physics queries and contacts (WorldPhysics.cs) test against. CharacterController.Move moves the
// transform by the motion given and then pushes it out of the solid boxes it overlaps; Rigidbody.MoveRotation sets
// the rotation.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        // The world box of the collider's local box under the transform.
        public Bounds bounds { get { return WorldBounds(); } }

        internal virtual Bounds WorldBounds() { return WorldBox(transform, LocalBounds()); }

        internal virtual Bounds LocalBounds() { return new Bounds(Vector3.zero, Vector3.zero); }

        public Vector3 ClosestPointOnBounds(Vector3 position) { return bounds.ClosestPoint(position); }

        // A ray against this collider alone (its box); a ray starting inside does not hit.
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float entry;
            Vector3 normal;
            Vector3 dir = ray.direction.normalized;
            if (!Physics.Slab(ray.origin, dir, bounds, out entry, out normal) || entry > maxDistance) return false;
            hitInfo.m_Collider = this;
            hitInfo.distance = entry;
            hitInfo.normal = normal;
            hitInfo.point = ray.origin + dir * entry;
            return true;
        }

        internal static Bounds WorldBox(Transform t, Bounds local)
        {
            Matrix4x4 m = t.localToWorldMatrix;
            Vector3 lo = local.min, hi = local.max;
            Bounds world = new Bounds(m.MultiplyPoint3x4(lo), Vector3.zero);
            for (int i = 1; i < 8; i++)
            {
                world.Encapsulate(m.MultiplyPoint3x4(new Vector3((i & 1) != 0 ? hi.x : lo.x, (i & 2) != 0 ? hi.y : lo.y,
                                                                 (i & 4) != 0 ? hi.z : lo.z)));
            }
            return world;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        public Vector3 size { get; set; } = Vector3.one;

        internal override Bounds LocalBounds() { return new Bounds(center, size); }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        public float radius { get; set; } = 0.5f;

        // Unity scales the radius by the largest axis of the scale, so the box is made from the world radius
        // around the world centre.
        internal override Bounds WorldBounds()
        {
            Vector3 s = transform.lossyScale;
            float r = radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
            return new Bounds(transform.TransformPoint(center), Vector3.one * (r * 2f));
        }
    }

    // A mesh collider without a mesh of its own uses the mesh of the MeshFilter on its GameObject, as a
    // MeshCollider added at run time does.
    public class MeshCollider : Collider
    {
        public Mesh sharedMesh { get; set; }
        public bool convex { get; set; }

        internal override Bounds LocalBounds()
        {
            Mesh mesh = sharedMesh;
            if (mesh == null)
            {
                MeshFilter filter = GetComponent<MeshFilter>();
                if (filter != null) mesh = filter.sharedMesh;
            }
            return mesh != null ? mesh.bounds : new Bounds(Vector3.zero, Vector3.zero);
        }
    }

    // A vertical capsule (height along y) around center.
    public class CharacterController : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public float skinWidth { get; set; } = 0.08f;
        public float stepOffset { get; set; } = 0.3f;
        public float slopeLimit { get; set; } = 45f;

        internal override Bounds LocalBounds()
        {
            return new Bounds(center, new Vector3(radius * 2f, Mathf.Max(height, radius * 2f), radius * 2f));
        }

        // Moves, then pushes the box out of each enabled solid collider it overlaps (not its own object's, on a layer
        // that meets its own) along the axis of least overlap, telling its object of each one met
        // (OnControllerColliderHit) as Unity does during Move.
        public CollisionFlags Move(Vector3 motion)
        {
            transform.position += motion;
            CollisionFlags flags = CollisionFlags.None;
            foreach (Collider c in Physics.Candidates(Physics.AllLayers, QueryTriggerInteraction.Ignore))
            {
                if (c.gameObject == gameObject || !Physics.Meet(this, c)) continue;
                Vector3 push = Physics.Depenetration(bounds, c.bounds);
                if (push == Vector3.zero) continue;
                transform.position += push;
                Vector3 normal = push.normalized;
                flags |= normal.y > 0f ? CollisionFlags.Below : normal.y < 0f ? CollisionFlags.Above : CollisionFlags.Sides;
                ControllerColliderHit hit = new ControllerColliderHit(this, c, c.bounds.ClosestPoint(bounds.center), normal);
                gameObject.SendMessage("OnControllerColliderHit", hit, SendMessageOptions.DontRequireReceiver);
            }
            return flags;
        }
    }

    public class Rigidbody : Component
    {
        public void MoveRotation(Quaternion rot) { transform.rotation = rot; }
    }
}
