// Stand-in for Unity's UnityEngine.Camera (orthographic only; nothing is drawn).
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>
        /// These are fixed here, while Unity's nearClipPlane and farClipPlane start at these values
        /// and can be changed.
        /// </summary>
        const float Near = 0.3f, Far = 1000f;

        public float orthographicSize = 5f;
        /// <summary>Normalized viewport rect on the screen or target texture.</summary>
        public Rect rect = new Rect(0f, 0f, 1f, 1f);
        public RenderTexture targetTexture;

        public static Camera main
        {
            get
            {
                foreach (Camera c in FindObjectsOfType<Camera>())
                {
                    if (c.isActiveAndEnabled && c.gameObject.tag == "MainCamera")
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        public Rect pixelRect
        {
            get
            {
                float w = targetTexture != null ? targetTexture.width : Screen.width;
                float h = targetTexture != null ? targetTexture.height : Screen.height;
                return new Rect(rect.x * w, rect.y * h, rect.width * w, rect.height * h);
            }
        }

        public float aspect
        {
            get { Rect p = pixelRect; return p.height > 0f ? p.width / p.height : 1f; }
        }

        /// <summary>Nothing is drawn: a render leaves its target as it was.</summary>
        public void Render()
        {
        }

        /// <summary>
        /// The math is always orthographic, while Unity's Camera is perspective unless orthographic
        /// is set.
        /// </summary>
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            Vector3 local = new Vector3((v.x - 0.5f) * 2f * orthographicSize * aspect, (v.y - 0.5f) * 2f * orthographicSize, v.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            return new Vector3(local.x / (2f * orthographicSize * aspect) + 0.5f, local.y / (2f * orthographicSize) + 0.5f, local.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            Rect p = pixelRect;
            return ViewportToWorldPoint(new Vector3((s.x - p.x) / p.width, (s.y - p.y) / p.height, s.z));
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Rect p = pixelRect;
            Vector3 v = WorldToViewportPoint(w);
            return new Vector3(p.x + v.x * p.width, p.y + v.y * p.height, v.z);
        }

        /// <summary>Starts on the near plane under the screen point and runs along the camera's forward.</summary>
        public Ray ScreenPointToRay(Vector3 s)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(s.x, s.y, Near)), transform.rotation * Vector3.forward);
        }

        /// <summary>World-space box around what the camera sees, from near to far plane.</summary>
        internal Bounds ViewBounds()
        {
            float h = orthographicSize, w = h * aspect;
            return Shapes.WorldBox(transform.position, transform.rotation, new Vector3(0f, 0f, (Near + Far) / 2f), new Vector3(2f * w, 2f * h, Far - Near));
        }
    }
}
