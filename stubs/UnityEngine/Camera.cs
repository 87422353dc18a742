// Stand-in for UnityEngine.Camera: its settings, Camera.main, and screen/world conversion by plain projection math
// (screen size pixelWidth x pixelHeight; nothing is rendered).
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public int cullingMask = -1;
        public float depth;
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        /// <summary>
        /// pixelWidth and pixelHeight are writable fields fixed at 1136 by 640 in this stub,
        /// whereas Unity's are read-only and come from the render target.
        /// </summary>
        public int pixelWidth = 1136;
        public int pixelHeight = 640;

        // The first enabled camera on an active object tagged MainCamera.
        public static Camera main
        {
            get
            {
                foreach (Object o in FindObjectsOfType(typeof(Camera)))
                {
                    Camera c = (Camera)o;
                    if (c.enabled && c.gameObject.tag == "MainCamera")
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        // Half extents of the view at that distance.
        private Vector2 HalfExtents(float distance)
        {
            float aspect = pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f;
            float h = (float)Math.Tan(fieldOfView * Math.PI / 360.0) * distance;
            return new Vector2(h * aspect, h);
        }

        /// <summary>
        /// Only perspective projection is done here; the stub has no orthographic mode, which
        /// Unity's conversions take into account.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector2 half = HalfExtents(position.z);
            float nx = 2f * position.x / pixelWidth - 1f;
            float ny = 2f * position.y / pixelHeight - 1f;
            return transform.position + transform.rotation * new Vector3(nx * half.x, ny * half.y, position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Quaternion q = transform.rotation;
            Vector3 local = new Quaternion(-q.x, -q.y, -q.z, q.w) * (position - transform.position);
            Vector2 half = HalfExtents(local.z);
            float nx = half.x != 0f ? local.x / half.x : 0f;
            float ny = half.y != 0f ? local.y / half.y : 0f;
            return new Vector3((nx + 1f) * 0.5f * pixelWidth, (ny + 1f) * 0.5f * pixelHeight, local.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 near = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            Vector3 far = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane + 1f));
            return new Ray(near, far - near);
        }
    }
}
