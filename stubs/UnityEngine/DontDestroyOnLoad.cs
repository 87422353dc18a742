// Stand-in for the DontDestroyOnLoad marker script the game adds to objects (not a Unity type): its object
// survives level loads, and others look for the marker to tell such objects apart.
namespace UnityEngine
{
    public class DontDestroyOnLoad : MonoBehaviour
    {
        void Awake()
        {
            Object.DontDestroyOnLoad(gameObject);
        }
    }
}
