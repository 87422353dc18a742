/*
 * Holds a radius given to Init and two public flags Init leaves unchanged.
 */
using UnityEngine;

public class PGSkyLadderManage : MonoBehaviour 
{
    public bool _isShowing = false;
    public bool _standInside = false;
    public int _radius;

    public void Init(int r)
    {
        _radius = r;
    }
}
