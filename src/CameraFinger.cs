using UnityEngine;

/// <summary>
/// The battle camera: the player drags it sideways and forward with a finger (or the mouse) unless
/// it is locked, and it shakes for hits and skills.
/// </summary>
public class CameraFinger : MonoBehaviour
{
    // World units moved per screen pixel dragged.
    public float _dragSpeed = 0.05f;

    private bool _lockMove;
    private bool _dragging;
    private Vector3 _lastMouse;
    private Vector3 _shakeOrigin;
    private float _shakeTimeLeft;
    private float _shakeRange;
    private float _shakeStep;
    private float _shakeWait;

    public void LockMove()
    {
        _lockMove = true;
        _dragging = false;
    }

    public void UnlockMove()
    {
        _lockMove = false;
    }

    /// <summary>
    /// Shakes for time seconds, jumping to a new random offset of up to range every step seconds,
    /// then goes back where it was. A shake during a shake only lengthens it.
    /// </summary>
    public void ShakeCamera(float time, float range, float step)
    {
        if (_shakeTimeLeft <= 0f)
        {
            _shakeOrigin = transform.position;
        }
        _shakeTimeLeft = Mathf.Max(_shakeTimeLeft, time);
        _shakeRange = range;
        _shakeStep = step;
        _shakeWait = 0f;
    }

    void Update()
    {
        if (_shakeTimeLeft > 0f)
        {
            UpdateShake();
            return;
        }
        if (_lockMove)
        {
            return;
        }
        if (Input.GetMouseButton(0))
        {
            Vector3 mouse = Input.mousePosition;
            if (_dragging)
            {
                Vector3 delta = mouse - _lastMouse;
                transform.position = transform.position - new Vector3(delta.x, 0f, delta.y) * _dragSpeed;
            }
            _lastMouse = mouse;
            _dragging = true;
        }
        else
        {
            _dragging = false;
        }
    }

    private void UpdateShake()
    {
        _shakeTimeLeft -= Time.deltaTime;
        if (_shakeTimeLeft <= 0f)
        {
            transform.position = _shakeOrigin;
            return;
        }
        _shakeWait -= Time.deltaTime;
        if (_shakeWait <= 0f)
        {
            _shakeWait = _shakeStep;
            Vector3 offset = new Vector3(Random.Range(-_shakeRange, _shakeRange), Random.Range(-_shakeRange, _shakeRange), 0f);
            transform.position = _shakeOrigin + offset;
        }
    }
}
