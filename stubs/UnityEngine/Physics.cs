// Stand-in for Unity's Physics.Raycast and 3D/2D box colliders (boxes follow their transform's position, rotation and lossyScale).
namespace UnityEngine
{
    public static class Physics
    {
        /// <summary>Nearest enabled BoxCollider on an active object that the ray hits.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
        {
            hitInfo = new RaycastHit();
            bool found = false;
            foreach (BoxCollider c in Object.FindObjectsOfType<BoxCollider>())
            {
                Vector3 point;
                if (c.enabled && c.gameObject.activeInHierarchy && c.Hit(ray, out point))
                {
                    float d = Vector3.Distance(ray.origin, point);
                    if (d <= maxDistance && (!found || d < hitInfo.distance))
                    {
                        // Only point and distance are set, and only BoxColliders are tested; Unity
                        // also fills in collider, normal and transform and tests every collider
                        // type.
                        hitInfo = new RaycastHit { point = point, distance = d };
                        found = true;
                    }
                }
            }
            return found;
        }
    }

    public abstract class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        internal bool Hit(Ray ray, out Vector3 point)
        {
            Transform t = transform;
            Vector3 o = Shapes.ToLocal(t, ray.origin);
            Vector3 d = Shapes.ToLocal(t, ray.origin + ray.direction) - o;
            Ray local = new Ray(o, d);
            float dist;
            point = Vector3.zero;
            if (!new Bounds(center, size).IntersectRay(local, out dist))
            {
                return false;
            }
            point = Shapes.ToWorld(t, local.origin + local.direction * dist);
            return true;
        }
    }

    public abstract class Collider2D : Behaviour
    {
        public abstract Bounds bounds { get; }

        /// <summary>False while the collider is disabled or its object inactive.</summary>
        public abstract bool OverlapPoint(Vector2 point);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 offset = Vector2.zero;
        public Vector2 size = Vector2.one;

        public override Bounds bounds
        {
            get { return Shapes.WorldBox(transform, offset, size); }
        }

        public override bool OverlapPoint(Vector2 point)
        {
            if (!isActiveAndEnabled)
            {
                return false;
            }
            Vector3 p = Shapes.ToLocal(transform, point);
            p.z = 0f;
            return new Bounds(offset, size).Contains(p);
        }
    }

    /// <summary>Box maths shared by colliders, renderers and cameras.</summary>
    internal static class Shapes
    {
        /// <summary>Axis-aligned world box around a rotated box.</summary>
        public static Bounds WorldBox(Vector3 position, Quaternion rotation, Vector3 center, Vector3 size)
        {
            Vector3 e = size * 0.5f;
            Vector3 x = rotation * new Vector3(e.x, 0f, 0f), y = rotation * new Vector3(0f, e.y, 0f), z = rotation * new Vector3(0f, 0f, e.z);
            Vector3 ext = new Vector3(Mathf.Abs(x.x) + Mathf.Abs(y.x) + Mathf.Abs(z.x), Mathf.Abs(x.y) + Mathf.Abs(y.y) + Mathf.Abs(z.y), Mathf.Abs(x.z) + Mathf.Abs(y.z) + Mathf.Abs(z.z));
            return new Bounds(position + rotation * center, ext * 2f);
        }

        /// <summary>World box of a local box (center, size) under a transform's position, rotation and lossyScale.</summary>
        public static Bounds WorldBox(Transform t, Vector3 center, Vector3 size)
        {
            Vector3 s = t.lossyScale;
            return WorldBox(t.position, t.rotation, Vector3.Scale(center, s), Vector3.Scale(size, s));
        }

        public static Vector3 ToLocal(Transform t, Vector3 world)
        {
            Vector3 p = Quaternion.Inverse(t.rotation) * (world - t.position), s = t.lossyScale;
            return new Vector3(Div(p.x, s.x), Div(p.y, s.y), Div(p.z, s.z));
        }

        public static Vector3 ToWorld(Transform t, Vector3 local)
        {
            return t.position + t.rotation * Vector3.Scale(local, t.lossyScale);
        }

        static float Div(float a, float b)
        {
            return b != 0f ? a / b : (a == 0f ? 0f : float.PositiveInfinity);
        }
    }
}
