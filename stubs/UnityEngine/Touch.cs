// Stand-in for UnityEngine.Touch: one finger on the screen, as the host reports it.
namespace UnityEngine
{
    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public float deltaTime;
        public int tapCount;
        public TouchPhase phase;
    }
}
