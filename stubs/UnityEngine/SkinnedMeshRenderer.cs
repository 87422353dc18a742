// Stand-in for UnityEngine.SkinnedMeshRenderer: renderer of a skinned model (state only).
namespace UnityEngine
{
    public class SkinnedMeshRenderer : Renderer
    {
    }
}
