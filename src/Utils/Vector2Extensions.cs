using UnityEngine;

namespace Utils
{
    public static class Vector2Extensions
    {
        /// <summary>
        /// True when each axis differs by at most epsilon.
        /// </summary>
        public static bool AlmostEquals(this Vector2 a, Vector2 b, float epsilon)
        {
            return Mathf.Abs(a.x - b.x) <= epsilon && Mathf.Abs(a.y - b.y) <= epsilon;
        }
    }
}
