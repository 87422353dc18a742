// Stand-in for UnityEngine.TextAsset: a text file loaded through Resources.
namespace UnityEngine
{
    public class TextAsset : Object
    {
        private string _text;

        public TextAsset(string text)
        {
            _text = text;
        }

        public string text
        {
            get { return _text; }
        }
    }
}
