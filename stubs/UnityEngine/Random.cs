// Stand-in for the Unity engine (UnityEngine): Random, seedable with InitState so runs repeat.
using System;

namespace UnityEngine
{
    public static class Random
    {
        private static System.Random generator = new System.Random(Environment.TickCount);

        public static void InitState(int seed)
        {
            // Seeding repeats a run here, but the numbers come from System.Random and so differ
            // from those Unity's generator gives for the same seed.
            generator = new System.Random(seed);
        }

        public static float value
        {
            get { return (float)NextInclusive(); }
        }

        public static float Range(float minInclusive, float maxInclusive)
        {
            return (float)(minInclusive + ((double)maxInclusive - minInclusive) * NextInclusive());
        }

        public static int Range(int minInclusive, int maxExclusive)
        {
            if (minInclusive >= maxExclusive)
            {
                return minInclusive;
            }
            return generator.Next(minInclusive, maxExclusive);
        }

        public static float RandomRange(float min, float max)
        {
            return Range(min, max);
        }

        public static Vector3 insideUnitSphere
        {
            get
            {
                return onUnitSphere * (float)Math.Cbrt(NextInclusive());
            }
        }

        public static Vector3 onUnitSphere
        {
            get
            {
                double z = generator.NextDouble() * 2.0 - 1.0;
                double angle = generator.NextDouble() * 2.0 * Math.PI;
                double r = Math.Sqrt(1.0 - z * z);
                return new Vector3((float)(r * Math.Cos(angle)), (float)(r * Math.Sin(angle)), (float)z);
            }
        }

        private static double NextInclusive()
        {
            return generator.Next() / (double)(int.MaxValue - 1);
        }
    }
}
