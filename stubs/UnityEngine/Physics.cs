// Stand-in for UnityEngine.Physics: there is no physics world; a ray (plain, or with a distance and a layer mask)
// hits the nearest active upright capsule collider (its axis sampled, rotation and scale ignored), the rays given
// by origin and direction hit nothing.
namespace UnityEngine
{
    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            return Raycast(ray, out hitInfo, float.MaxValue, -1);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            float nearest = maxDistance;
            foreach (Object o in Object.FindObjectsOfType(typeof(CapsuleCollider)))
            {
                CapsuleCollider capsule = (CapsuleCollider)o;
                if ((layerMask & (1 << capsule.gameObject.layer)) == 0)
                {
                    continue;
                }
                Vector3 center = capsule.transform.position + capsule.center;
                float half = Mathf.Max(0f, capsule.height * 0.5f - capsule.radius);
                for (int i = 0; i <= 10; i++)
                {
                    Vector3 p = center + Vector3.up * (half * (i / 5f - 1f));
                    float t = Vector3.Dot(p - ray.origin, ray.direction);
                    if (t >= 0f && t < nearest && (ray.GetPoint(t) - p).sqrMagnitude <= capsule.radius * capsule.radius)
                    {
                        nearest = t;
                        hitInfo.point = ray.GetPoint(t);
                        hitInfo.collider = capsule;
                    }
                }
            }
            return hitInfo.collider != null;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            return false;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            return false;
        }

        public static void IgnoreLayerCollision(int layer1, int layer2)
        {
        }
    }
}
