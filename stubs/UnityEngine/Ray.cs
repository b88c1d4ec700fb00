// Stand-in for Unity's UnityEngine.Ray and RaycastHit.
namespace UnityEngine
{
    public struct Ray
    {
        Vector3 dir;
        public Vector3 origin;

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; dir = direction.normalized; }

        /// <summary>
        /// The direction here can only be read; Unity's Ray also lets it be set, and normalizes the
        /// new value.
        /// </summary>
        public Vector3 direction => dir;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
    }
}
