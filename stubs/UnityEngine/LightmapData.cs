// Stand-in for UnityEngine.LightmapData: one baked lightmap.
namespace UnityEngine
{
    public class LightmapData
    {
        public Texture2D lightmapFar;
    }
}
