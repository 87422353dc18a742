// Stand-in for UnityEngine.Material: a shader with its texture and named colour/float properties.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        public Shader shader;
        public Texture mainTexture;
        private Dictionary<string, Color> _colors = new Dictionary<string, Color>();
        private Dictionary<string, float> _floats = new Dictionary<string, float>();

        public Material(Shader shader)
        {
            this.shader = shader;
            name = shader != null ? shader.name : "";
        }

        public Material(Material source)
        {
            shader = source.shader;
            mainTexture = source.mainTexture;
            name = source.name;
            _colors = new Dictionary<string, Color>(source._colors);
            _floats = new Dictionary<string, float>(source._floats);
        }

        /// <summary>
        /// This property is set-only here, unlike Unity, whose color can also be read back from
        /// _Color.
        /// </summary>
        public Color color
        {
            set { SetColor("_Color", value); }
        }

        public void SetColor(string propertyName, Color color)
        {
            _colors[propertyName] = color;
        }

        public void SetFloat(string propertyName, float value)
        {
            _floats[propertyName] = value;
        }

    }
}
