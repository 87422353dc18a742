// Stand-in for UnityEngine.CharacterController: capsule values of a walking character (no physics).
namespace UnityEngine
{
    public class CharacterController : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2f;
    }
}
