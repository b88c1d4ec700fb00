using UnityEngine;

namespace Utils
{
    public static class Easing
    {
        /// <summary>
        /// t is held to 0..1, and the ends give from and to exactly.
        /// </summary>
        public static float Linear(float from, float to, float t)
        {
            t = Mathf.Clamp01(t);
            return from * (1 - t) + to * t;
        }
    }
}
