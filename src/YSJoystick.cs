using UnityEngine;

/// <summary>
/// The on-screen stick in the town's lower left: a finger pressed within _radius of its centre
/// (_center, in screen pixels) takes it and reports true, dragging moves its thumb up to _radius
/// from the centre, and while held it hands the thumb's offset (length up to 1) to the move
/// delegate each frame; releasing reports false and re-centres it. It is asked for touches before
/// the town, so a touch it takes does not also walk the player there.
/// </summary>
public class YSJoystick : FingerEvent
{
    public GameObject _thumb;
    public float _radius = 60f;
    public Vector2 _center = new Vector2(120f, 120f);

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

    void OnEnable()
    {
        Priority = FingerEventProiority.FINGER_EVENT_PROIORITY_ONE;
        FingerEventManage.Instance.AddFingerEvent(this);
    }

    void OnDisable()
    {
        if (!FingerEventManage.IsDestroying)
        {
            FingerEventManage.Instance.RemoveFingerEvent(this);
        }
    }

    public override bool OnFingerDown(int fingerIndex, Vector2 fingerPos)
    {
        if ((fingerPos - _center).sqrMagnitude > _radius * _radius)
        {
            return false;
        }
        _pressed = true;
        Drag(fingerPos);
        if (_startDelegate != null)
        {
            _startDelegate(true);
        }
        return true;
    }

    public override bool OnFingerDragMove(int fingerIndex, Vector2 fingerPos, Vector2 delta)
    {
        if (_pressed)
        {
            Drag(fingerPos);
        }
        return _pressed;
    }

    public override bool OnLongPress(Vector2 fingerPos)
    {
        return _pressed;
    }

    public override bool OnFingerUp(int fingerIndex, Vector2 fingerPos, float timeHeldDown)
    {
        if (!_pressed)
        {
            return false;
        }
        Reset();
        if (_startDelegate != null)
        {
            _startDelegate(false);
        }
        return true;
    }

    private void Drag(Vector2 fingerPos)
    {
        _offset = fingerPos - _center;
        float length = Mathf.Sqrt(_offset.sqrMagnitude);
        if (length > _radius)
        {
            _offset = _offset * (_radius / length);
        }
        if (_thumb != null)
        {
            _thumb.transform.localPosition = new Vector3(_offset.x, _offset.y, 0f);
        }
    }

    void Update()
    {
        if (_pressed && _moveDelegate != null && _offset.sqrMagnitude > 0f)
        {
            _moveDelegate(_offset / _radius);
        }
    }
}
