// Stands in for UnityEngine.Plane: an infinite plane (unit normal, distance from the origin).
namespace UnityEngine
{
    public struct Plane
    {
        public Vector3 normal;
        public float distance;

        public Plane(Vector3 inNormal, Vector3 inPoint)
        {
            normal = inNormal.normalized;
            distance = -Vector3.Dot(normal, inPoint);
        }

        // Distance along the ray to the plane; false when the ray runs parallel or points away.
        public bool Raycast(Ray ray, out float enter)
        {
            float along = Vector3.Dot(ray.direction, normal);
            float from = -Vector3.Dot(ray.origin, normal) - distance;
            if (Mathf.Abs(along) < 1E-06f)
            {
                enter = 0f;
                return false;
            }
            enter = from / along;
            return enter > 0f;
        }
    }
}
