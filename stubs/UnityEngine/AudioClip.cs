// Stand-in for UnityEngine.AudioClip: a sound; no audio data, so its length is zero.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;
    }
}
