// Stand-in for UnityEngine.Touch: one finger on the screen, as the host reports it.
namespace UnityEngine
{
    public struct Touch
    {
        public Vector2 position;
    }
}
