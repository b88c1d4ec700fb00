// Stand-in for Unity's Renderer, SpriteRenderer, MeshRenderer and Sprite (nothing is drawn).
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;

        /// <summary>World box: a unit box under the transform's position, rotation and lossyScale.</summary>
        public virtual Bounds bounds
        {
            get { return Shapes.WorldBox(transform, Vector3.zero, Vector3.one); }
        }

        /// <summary>True while enabled on an active object and inside the view of an enabled camera.</summary>
        public bool isVisible
        {
            get
            {
                if (!enabled || !gameObject.activeInHierarchy)
                {
                    return false;
                }
                Bounds b = bounds;
                foreach (Camera c in FindObjectsOfType<Camera>())
                {
                    if (c.isActiveAndEnabled && c.ViewBounds().Intersects(b))
                    {
                        return true;
                    }
                }
                return false;
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;

        /// <summary>The sprite's box scaled by the transform, or a unit box without a sprite.</summary>
        public override Bounds bounds
        {
            get { return sprite == null ? base.bounds : Shapes.WorldBox(transform, sprite.bounds.center, sprite.bounds.size); }
        }
    }

    public class Sprite : Object
    {
        Rect rect;
        Vector2 pivot;
        float pixelsPerUnit;

        Sprite()
        {
        }

        /// <summary>Local box in world units: rect size / pixelsPerUnit around the normalized pivot.</summary>
        public Bounds bounds
        {
            get
            {
                Vector3 size = new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0f);
                return new Bounds(new Vector3((0.5f - pivot.x) * size.x, (0.5f - pivot.y) * size.y, 0f), size);
            }
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
        {
            return new Sprite { rect = rect, pivot = pivot, pixelsPerUnit = pixelsPerUnit };
        }
    }
}
