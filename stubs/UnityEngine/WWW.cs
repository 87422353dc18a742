// Stand-in for UnityEngine.WWW: a web request (the game only passes it to callbacks; there is no network here).
namespace UnityEngine
{
    public class WWW
    {
    }
}
