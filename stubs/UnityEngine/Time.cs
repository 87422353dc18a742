// Stand-in for UnityEngine.Time: clock values advanced by Engine.Frame (deterministic, from the host's steps).
namespace UnityEngine
{
    public static class Time
    {
        public static float time;
        public static float deltaTime;
        public static float realtimeSinceStartup;
        public static float timeScale = 1f;
        public static int frameCount;

        internal static void Advance(float step)
        {
            frameCount++;
            realtimeSinceStartup += step;
            deltaTime = step * timeScale;
            time += deltaTime;
        }
    }
}
