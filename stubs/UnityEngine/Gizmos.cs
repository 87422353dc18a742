// Stand-in for UnityEngine.Gizmos: editor scene drawing; nothing is drawn.
namespace UnityEngine
{
    public static class Gizmos
    {
        public static Color color;

        public static void DrawLine(Vector3 from, Vector3 to)
        {
        }
    }
}
