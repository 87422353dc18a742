// Stand-in for UnityEngine.Renderer: holds its material (a blank one at first); nothing is drawn.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial = new Material((Shader)null);

        // Like Unity, reading material gives this renderer its own copy of the shared one.
        public Material material
        {
            get
            {
                if (sharedMaterial == null)
                {
                    sharedMaterial = new Material((Shader)null);
                }
                else if (!_ownMaterial)
                {
                    sharedMaterial = new Material(sharedMaterial);
                }
                _ownMaterial = true;
                return sharedMaterial;
            }
            set
            {
                sharedMaterial = value;
                _ownMaterial = true;
            }
        }

        private bool _ownMaterial;
    }
}
