// Stand-in for UnityEngine.SendMessageOptions: the game's SendMessage calls never require a receiver.
namespace UnityEngine
{
    public enum SendMessageOptions
    {
        DontRequireReceiver
    }
}
