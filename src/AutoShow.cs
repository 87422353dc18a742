using UnityEngine;

/// <summary>
/// Reports whether its object is within _showDistance of the main camera, each time that
/// changes, so far figures need not be loaded.
/// </summary>
public class AutoShow : MonoBehaviour
{
    public float _showDistance = 60f;

    private OnDelegateWithBool _callback;
    private bool _visible = false;

    public void Init(OnDelegateWithBool callback)
    {
        _callback = callback;
        _visible = false;
    }

    void Update()
    {
        Camera cam = Camera.main;
        bool visible = cam != null && Vector3.Distance(cam.transform.position, transform.position) < _showDistance;
        if (visible != _visible)
        {
            _visible = visible;
            if (_callback != null)
            {
                _callback(visible);
            }
        }
    }
}
