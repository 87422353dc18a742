// Stand-in for UnityEngine.Texture: an image placeholder.
namespace UnityEngine
{
    public class Texture : Object
    {
    }
}
