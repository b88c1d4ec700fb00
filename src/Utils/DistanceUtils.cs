/*
 * Returns the squared distance and skips the square root; (0,0,0) to (3,4,0) gives 25.
 */
using UnityEngine;

namespace Utils
{
    public static class DistanceUtils
    {
        public static float GetDistance2(Vector3 from, Vector3 to)
        {
            return (to - from).sqrMagnitude;
        }
    }
}
