// Stand-in for UnityEngine.Random (the Unity engine is not on this machine): Unity's random numbers (int ranges exclude the maximum, float ranges include it), drawn from System.Random.
namespace UnityEngine
{
    public static class Random
    {
        private static readonly System.Random generator = new System.Random();

        // 0 to 1, both included.
        public static float value
        {
            get { return generator.Next(0, 16777217) / 16777216f; }
        }

        // min to max, both included.
        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }

        // min included, max excluded; when max < min, Unity gives (max, min]; when they are equal, min.
        public static int Range(int min, int max)
        {
            if (min < max)
                return min + (int)NextBelow((long)max - min);
            if (min > max)
                return min - (int)NextBelow((long)min - max);
            return min;
        }

        // Unity's older name for Range.
        public static float RandomRange(float min, float max)
        {
            return Range(min, max);
        }

        public static int RandomRange(int min, int max)
        {
            return Range(min, max);
        }

        private static long NextBelow(long bound)
        {
            return bound <= int.MaxValue ? generator.Next((int)bound) : (long)(generator.NextDouble() * bound);
        }
    }
}
