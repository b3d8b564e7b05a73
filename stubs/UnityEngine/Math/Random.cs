// Stand-in for Unity's UnityEngine math types, written for this project.
using System;

namespace UnityEngine
{
    public static class Random
    {
        private static readonly System.Random Generator = new System.Random();

        // Float in 0..1, both ends included.
        public static float value
        {
            get
            {
                lock (Generator)
                {
                    return Generator.Next(0, 16777217) / 16777216f;
                }
            }
        }

        // Float in min..max, both ends included.
        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }

        // Int in min..max-1; if max < min, in max+1..min; min when they are equal.
        public static int Range(int min, int max)
        {
            if (min == max)
            {
                return min;
            }
            long offset;
            lock (Generator)
            {
                offset = Generator.NextInt64(Math.Abs((long)max - min));
            }
            return (int)(min < max ? min + offset : min - offset);
        }
    }
}
