// Stand-in for UnityEngine.Collider: a physics shape (state only; nothing collides).
namespace UnityEngine
{
    public class Collider : Component
    {
    }
}
