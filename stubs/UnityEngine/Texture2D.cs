// Stand-in for UnityEngine.Texture2D: a 2D image placeholder.
namespace UnityEngine
{
    public class Texture2D : Texture
    {
    }
}
