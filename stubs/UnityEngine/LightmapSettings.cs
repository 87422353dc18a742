// Stand-in for UnityEngine.LightmapSettings: the scene's current lightmaps.
namespace UnityEngine
{
    public static class LightmapSettings
    {
        public static LightmapData[] lightmaps = new LightmapData[0];
    }
}
