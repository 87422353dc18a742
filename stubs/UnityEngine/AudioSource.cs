// Stand-in for UnityEngine.AudioSource: holds its clip and playing state; nothing is heard.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool playOnAwake = true;
        public float volume = 1f;
        public float pitch = 1f;
        public AudioRolloffMode rolloffMode;
        private bool _playing;

        /// <summary>
        /// isPlaying stays true here until Stop or Pause; Unity clears it once the clip ends.
        /// </summary>
        public bool isPlaying
        {
            get { return _playing; }
        }

        public void Play()
        {
            _playing = clip != null;
        }

        public void Stop()
        {
            _playing = false;
        }

        public void Pause()
        {
            _playing = false;
        }
    }
}
