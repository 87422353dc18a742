// Stand-in for UnityEngine.WWW: a web request (the game only passes it to callbacks; there is no network here).
namespace UnityEngine
{
    public class WWW
    {
        public string url;

        public WWW(string url)
        {
            this.url = url;
        }
    }
}
