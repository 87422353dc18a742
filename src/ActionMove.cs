using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Walks a general along a path of points at a given speed, facing the way it goes, on the
/// ground plane (height is kept). At the last point, or when stopped with
/// StopYieldFinishDelegate, it calls the finish delegate with the target it was given.
/// </summary>
public class ActionMove : MonoBehaviour
{
    public delegate void ActionDelegate(Transform target);

    private Transform _myTransform;
    private List<Vector3> _path = new List<Vector3>();
    private float _speed;
    private ActionDelegate _finish;
    private Transform _target;
    private bool _moving;

    public void Init(Transform myTransform, CharacterController controller)
    {
        // The controller only gives the general its capsule; nothing here collides.
        _myTransform = myTransform;
    }

    public void Move(List<Vector3> path, float speed, ActionDelegate finish, Transform target)
    {
        _path.Clear();
        _path.AddRange(path);
        _speed = speed;
        _finish = finish;
        _target = target;
        _moving = _path.Count > 0;
    }

    /// <summary>
    /// Stops where it is; the finish delegate is not called.
    /// </summary>
    public void Stop()
    {
        _moving = false;
        _path.Clear();
        _finish = null;
    }

    /// <summary>
    /// Stops where it is and calls the finish delegate, as if the path had been walked.
    /// </summary>
    public void StopYieldFinishDelegate()
    {
        ActionDelegate finish = _finish;
        Stop();
        if (finish != null)
        {
            finish(_target);
        }
    }

    void Update()
    {
        if (!_moving || _myTransform == null)
        {
            return;
        }
        float step = _speed * Time.deltaTime;
        while (step > 0f && _path.Count > 0)
        {
            Vector3 pos = _myTransform.position;
            Vector3 goal = new Vector3(_path[0].x, pos.y, _path[0].z);
            Vector3 dir = goal - pos;
            float distance = dir.magnitude;
            if (distance > 0.0001f)
            {
                _myTransform.rotation = Quaternion.LookRotation(dir);
            }
            if (distance <= step)
            {
                _myTransform.position = goal;
                _path.RemoveAt(0);
                step -= distance;
            }
            else
            {
                _myTransform.position = pos + dir * (step / distance);
                step = 0f;
            }
        }
        if (_path.Count == 0)
        {
            StopYieldFinishDelegate();
        }
    }
}
