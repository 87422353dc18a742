// Stands in for UnityEngine.Random: a process-wide seeded System.Random.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random _random = new System.Random(0);

        public static float value
        {
            get { return (float)_random.NextDouble(); }
        }

        // Max exclusive, as Unity's int overload; returns min when max <= min.
        public static int Range(int min, int max)
        {
            return max > min ? _random.Next(min, max) : min;
        }

        // Max inclusive, as Unity's float overload.
        public static float Range(float min, float max)
        {
            return min + (float)_random.NextDouble() * (max - min);
        }
    }
}
