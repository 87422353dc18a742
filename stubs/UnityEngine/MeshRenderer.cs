// Stand-in for UnityEngine.MeshRenderer: renderer of a mesh (state only).
namespace UnityEngine
{
    public class MeshRenderer : Renderer
    {
    }
}
