// Stand-in for UnityEngine.RenderSettings: the scene's fog and ambient light (state only).
namespace UnityEngine
{
    public static class RenderSettings
    {
        public static bool fog;
        public static Color fogColor;
        public static float fogDensity;
        public static float fogStartDistance;
        public static float fogEndDistance;
        public static Color ambientLight;
    }
}
