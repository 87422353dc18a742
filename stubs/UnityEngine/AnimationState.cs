// Stand-in for UnityEngine.AnimationState: playback settings of one clip of an Animation.
namespace UnityEngine
{
    public class AnimationState
    {
        public string name;
        public float speed = 1f;
    }
}
