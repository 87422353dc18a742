using UnityEngine;

/// <summary>
/// An area of the town map (a rectangle of _size on x/z around the object) with its own camera
/// set-up for FollowAtCamera.InitParameter: near and far distance, height and look-ahead, and
/// the camera's yaw.
/// </summary>
public class BaseStation : MonoBehaviour
{
    public Vector2 _size = new Vector2(20f, 20f);
    public float Distance = 13.15f;
    public float Height = 4f;
    public float TargetOffsetDistance = 8f;
    public float Distance1 = 16f;
    public float Height1 = 7f;
    public float TargetOffsetDistance1 = 4f;
    public float YAngle = 0f;

    /// <summary>
    /// point is a map position as (x, z).
    /// </summary>
    public bool IsCatchedPoint(Vector2 point)
    {
        Vector3 center = transform.position;
        return Mathf.Abs(point.x - center.x) <= _size.x / 2f && Mathf.Abs(point.y - center.z) <= _size.y / 2f;
    }
}
