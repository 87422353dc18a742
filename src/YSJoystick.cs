using UnityEngine;

/// <summary>
/// The on-screen stick: pressing it reports true, dragging moves its thumb up to _radius from the
/// centre, and while held it hands the thumb's offset (length up to 1) to the move delegate each
/// frame; releasing reports false and re-centres it.
/// </summary>
public class YSJoystick : MonoBehaviour
{
    public GameObject _thumb;
    public float _radius = 60f;

    private OnDelegateWithBool _startDelegate;
    private OnDelegateWithVector2 _moveDelegate;
    private Vector2 _offset = Vector2.zero;
    private bool _pressed = false;

    public void SetDelegate(OnDelegateWithBool startDel, OnDelegateWithVector2 moveDel)
    {
        _startDelegate = startDel;
        _moveDelegate = moveDel;
    }

    public void Reset()
    {
        _pressed = false;
        _offset = Vector2.zero;
        if (_thumb != null)
        {
            _thumb.transform.localPosition = Vector3.zero;
        }
    }

    void OnPress(bool pressed)
    {
        if (pressed)
        {
            _pressed = true;
        }
        else
        {
            Reset();
        }
        if (_startDelegate != null)
        {
            _startDelegate(pressed);
        }
    }

    void OnDrag(Vector2 delta)
    {
        if (!_pressed)
        {
            return;
        }
        _offset += delta;
        float length = Mathf.Sqrt(_offset.sqrMagnitude);
        if (length > _radius)
        {
            _offset = _offset * (_radius / length);
        }
        _thumb.transform.localPosition = new Vector3(_offset.x, _offset.y, 0f);
    }

    void Update()
    {
        if (_pressed && _moveDelegate != null && _offset.sqrMagnitude > 0f)
        {
            _moveDelegate(_offset / _radius);
        }
    }
}
