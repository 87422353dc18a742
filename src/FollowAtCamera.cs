using UnityEngine;

/// <summary>
/// Keeps the camera behind its target: distance back and height up, looking at a point
/// targetOffsetDistance ahead, easing there at damping per second. The yaw is fixed in the town
/// (InitParameter) and follows the target when _cameraRotation is set (close-ups). A pinch moves
/// between the near and far set-up in the town, and in by up to _zoomMax in a close-up.
/// </summary>
public class FollowAtCamera : MonoBehaviour
{
    public Transform target;
    public float distance = 13.15f;
    public float height = 4f;
    public float targetOffsetDistance = 8f;
    public float damping = 5f;
    public bool _cameraRotation = false;
    public float _zoomMax = 0f;
    public float _zoomSpeed = 1f;

    private float _nearDistance = 13.15f;
    private float _nearHeight = 4f;
    private float _nearOffset = 8f;
    private float _farDistance = 13.15f;
    private float _farHeight = 4f;
    private float _farOffset = 8f;
    private float _yAngle = 0f;
    private float _far = 0f;
    private float _zoom = 0f;
    private bool _snap = true;

    /// <summary>
    /// The near set-up, the far set-up and the yaw; the camera starts near and jumps there.
    /// </summary>
    public void InitParameter(float nearDistance, float nearHeight, float nearOffset, float farDistance, float farHeight, float farOffset, float yAngle)
    {
        _nearDistance = nearDistance;
        _nearHeight = nearHeight;
        _nearOffset = nearOffset;
        _farDistance = farDistance;
        _farHeight = farHeight;
        _farOffset = farOffset;
        _yAngle = yAngle;
        _far = 0f;
        _zoom = 0f;
        ApplyFar();
        _snap = true;
    }

    /// <summary>
    /// delta is the change of the fingers' spread in pixels: spreading zooms in.
    /// </summary>
    public void OnPinchMove(Vector2 fingerPos1, Vector2 fingerPos2, float delta)
    {
        if (_cameraRotation)
        {
            _zoom = Mathf.Clamp(_zoom + delta * _zoomSpeed * 0.001f, 0f, _zoomMax);
        }
        else
        {
            _far = Mathf.Clamp01(_far - delta * 0.002f);
            ApplyFar();
        }
    }

    private void ApplyFar()
    {
        distance = _nearDistance + (_farDistance - _nearDistance) * _far;
        height = _nearHeight + (_farHeight - _nearHeight) * _far;
        targetOffsetDistance = _nearOffset + (_farOffset - _nearOffset) * _far;
    }

    void LateUpdate()
    {
        if (target == null)
        {
            return;
        }
        float yaw = _cameraRotation ? target.eulerAngles.y : _yAngle;
        Vector3 forward = Quaternion.Euler(0f, yaw, 0f) * Vector3.forward;
        Vector3 wanted = target.position - forward * (distance - _zoom) + Vector3.up * height;
        if (_snap)
        {
            transform.position = wanted;
            _snap = false;
        }
        else
        {
            float t = Mathf.Clamp01(damping * Time.deltaTime);
            transform.position = transform.position + (wanted - transform.position) * t;
        }
        transform.LookAt(target.position + forward * targetOffsetDistance);
    }
}
