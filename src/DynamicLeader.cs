using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The route line drawn on the ground in front of a general while it follows its planned route:
/// it keeps the points it was last given, from the general's position through its waypoints.
/// </summary>
public class DynamicLeader : MonoBehaviour
{
    public List<Vector3> _pointList = new List<Vector3>();

    public void DrawLine(List<Vector3> points)
    {
        _pointList.Clear();
        _pointList.AddRange(points);
    }
}
