// Stand-in for UnityEngine.Animator: keeps its current state and parameters; a state counts as a clip of one second
// played at the animator's speed, so normalizedTime passes 1 after that.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public float speed = 1f;
        private string _state = "";
        private float _stateStart = -1f;
        private Dictionary<string, bool> _bools = new Dictionary<string, bool>();

        public void Play(string stateName)
        {
            _state = stateName;
            _stateStart = Time.time;
        }

        public void CrossFade(string stateName, float transitionDuration)
        {
            Play(stateName);
        }

        public void SetBool(string name, bool value)
        {
            _bools[name] = value;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            if (_stateStart < 0f)
            {
                _stateStart = Time.time;
            }
            AnimatorStateInfo info = new AnimatorStateInfo();
            info._name = _state;
            info.length = 1f;
            info.normalizedTime = (Time.time - _stateStart) * speed;
            return info;
        }

        // No transitions run, so there is no next state.
        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo();
        }
    }
}
