using System;
using UnityEngine;

/// <summary>
/// Time, geometry and object helpers.
/// </summary>
public static class WSTools
{
    private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    /// <summary>
    /// Milliseconds since 1970-01-01 UTC, as Java's currentTimeMillis.
    /// </summary>
    public static long CurTimeForJava()
    {
        return (long)(DateTime.UtcNow - Epoch).TotalMilliseconds;
    }

    /// <summary>
    /// Local time of a Java millisecond time stamp.
    /// </summary>
    public static DateTime DateTimeSince1970AddMilliseconds(long milliseconds)
    {
        return Epoch.AddMilliseconds(milliseconds).ToLocalTime();
    }

    /// <summary>
    /// Count-down text mm:ss with total minutes, e.g. 90000 gives "01:30".
    /// </summary>
    public static string getTime(long milliseconds)
    {
        if (milliseconds < 0)
        {
            milliseconds = 0;
        }
        long seconds = milliseconds / 1000;
        return string.Format("{0:00}:{1:00}", seconds / 60, seconds % 60);
    }

    /// <summary>
    /// Instantiates prefab (keeping its name) under parent with a reset local transform and the
    /// parent's layer; null
    /// when the prefab is null.
    /// </summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        if (prefab == null)
        {
            return null;
        }
        GameObject go = (GameObject)UnityEngine.Object.Instantiate(prefab);
        go.name = prefab.name;
        if (parent != null)
        {
            go.transform.parent = parent.transform;
            go.layer = parent.layer;
        }
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;
        return go;
    }

    public static float SqrDistance(Vector3 a, Vector3 b)
    {
        return (a - b).sqrMagnitude;
    }

    /// <summary>
    /// Whether p lies inside the quadrilateral a-b-c-d (corners in order, either winding) seen from
    /// above, i.e. on the x-z plane; a point on an edge counts as inside.
    /// </summary>
    public static bool IsInRect(Vector3 p, Vector3 a, Vector3 b, Vector3 c, Vector3 d)
    {
        float s1 = Side(a, b, p);
        float s2 = Side(b, c, p);
        float s3 = Side(c, d, p);
        float s4 = Side(d, a, p);
        bool hasNeg = s1 < 0f || s2 < 0f || s3 < 0f || s4 < 0f;
        bool hasPos = s1 > 0f || s2 > 0f || s3 > 0f || s4 > 0f;
        return !(hasNeg && hasPos);
    }

    private static float Side(Vector3 from, Vector3 to, Vector3 p)
    {
        return (to.x - from.x) * (p.z - from.z) - (to.z - from.z) * (p.x - from.x);
    }

    /// <summary>
    /// Where the camera ray through a screen point meets the plane; Vector3.zero when it misses.
    /// </summary>
    public static Vector3 ScreenPointToWorldPointOnPlane(Vector2 screenPoint, Plane plane, Camera camera)
    {
        Ray ray = camera.ScreenPointToRay(screenPoint);
        float enter;
        if (plane.Raycast(ray, out enter))
        {
            return ray.GetPoint(enter);
        }
        return Vector3.zero;
    }

    /// <summary>
    /// A world position as NGUI UI coordinates: the main camera's screen point (while the town's
    /// camera is off behind an inside scene, the first camera on) measured from the screen centre.
    /// </summary>
    public static Vector3 WorldToNGUIPoint(Vector3 world)
    {
        Camera camera = Camera.main;
        foreach (Camera c in UnityEngine.Object.FindObjectsOfType(typeof(Camera)))
        {
            if (camera == null && c.enabled)
            {
                camera = c;
            }
        }
        Vector3 screen = camera.WorldToScreenPoint(world);
        return new Vector3(screen.x - camera.pixelWidth * 0.5f, screen.y - camera.pixelHeight * 0.5f, 0f);
    }
}
