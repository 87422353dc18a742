// Stand-in for UnityEngine.AnimatorStateInfo: the state an Animator is in and how far it has played.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal string _name;
        public float length;
        public float normalizedTime;

        public bool IsName(string name)
        {
            return _name != null && _name == name;
        }
    }
}
