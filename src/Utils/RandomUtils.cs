/*
 * Draws a long in [min, max) from eight random bytes; e.g. min 10, max 20 and a raw value of -37
 * give |-37 % 10| + 10 = 17.
 */
using UnityEngine;
using System;

namespace Utils
{
    public static class RandomUtils
    {
        public static long RandomLong(long min, long max, System.Random random = null)
        {
            if (random == null) random = new System.Random(Time.renderedFrameCount);
            byte[] buffer = new byte[8];
            random.NextBytes(buffer);
            long longRand = BitConverter.ToInt64(buffer, 0);

            return Math.Abs(longRand % (max - min)) + min;
        }
    }
}
