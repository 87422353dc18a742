// Stand-in for UnityEngine.AnimationClip: a named animation.
namespace UnityEngine
{
    public class AnimationClip : Object
    {
    }
}
