// Stand-in for UnityEngine.Animation (legacy): remembers which clip plays and each clip's state; nothing moves.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animation : Behaviour, IEnumerable
    {
        private List<AnimationState> _states = new List<AnimationState>();
        private bool _playing;

        public bool isPlaying
        {
            get { return _playing; }
        }

        public AnimationState this[string name]
        {
            get
            {
                foreach (AnimationState s in _states)
                {
                    if (s.name == name)
                    {
                        return s;
                    }
                }
                AnimationState state = new AnimationState();
                state.name = name;
                _states.Add(state);
                return state;
            }
        }

        // Plays the named clip; its state is made on first use.
        public bool Play(string animation)
        {
            _playing = this[animation] != null;
            return _playing;
        }

        public void Stop()
        {
            _playing = false;
        }

        public IEnumerator GetEnumerator()
        {
            return _states.ToArray().GetEnumerator();
        }
    }
}
