using UnityEngine;

/// <summary>
/// One shot: where it starts and lands, its speed in units per second and its flight path.
/// </summary>
public class BulletInfo
{
    public Vector3 _source;
    public Vector3 _target;
    public float _speed;
    public BulletType _type = BulletType.BULLET_TYPE_NULL;
}
