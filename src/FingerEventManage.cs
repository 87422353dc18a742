using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Reads the engine's Input each frame and offers presses, drags, long presses, releases and
/// pinches to the registered FingerEvents, highest priority first (registration order within a
/// priority), until one of them uses it. One finger is read from the mouse, two from touches.
/// </summary>
public class FingerEventManage : MonoBehaviour
{
    private const float LongPressTime = 0.5f;
    private const float DragDistance = 10f;

    private delegate bool FingerHandler(FingerEvent e);

    private static FingerEventManage _instance = null;
    private static bool _isDestroying = false;

    private List<FingerEvent> _eventList = new List<FingerEvent>();
    private bool _down = false;
    private bool _dragging = false;
    private float _downTime = 0f;
    private Vector2 _downPos = Vector2.zero;
    private Vector2 _lastPos = Vector2.zero;
    private float _pinchDistance = -1f;

    /// <summary>
    /// Found in the scene, or created on a kept object the first time it is asked for.
    /// </summary>
    public static FingerEventManage Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(FingerEventManage)) as FingerEventManage;
                if (_instance == null)
                {
                    GameObject go = new GameObject("FingerEventManage");
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<FingerEventManage>();
                }
                _isDestroying = false;
            }
            return _instance;
        }
    }

    /// <summary>
    /// True once the manager is being torn down, so that scripts disabled at the same time do not
    /// create a new one.
    /// </summary>
    public static bool IsDestroying
    {
        get { return _isDestroying; }
    }

    public void AddFingerEvent(FingerEvent fingerEvent)
    {
        if (!_eventList.Contains(fingerEvent))
        {
            _eventList.Add(fingerEvent);
        }
    }

    public void RemoveFingerEvent(FingerEvent fingerEvent)
    {
        _eventList.Remove(fingerEvent);
    }

    void OnApplicationQuit()
    {
        _isDestroying = true;
    }

    void OnDestroy()
    {
        if (_instance == this)
        {
            _isDestroying = true;
            _instance = null;
        }
    }

    void Update()
    {
        if (Input.touchCount >= 2)
        {
            UpdatePinch(Input.GetTouch(0).position, Input.GetTouch(1).position);
            return;
        }
        _pinchDistance = -1f;

        Vector2 pos = Input.mousePosition;
        float now = Time.realtimeSinceStartup;
        if (Input.GetMouseButtonDown(0))
        {
            _down = true;
            _dragging = false;
            _downTime = now;
            _downPos = pos;
            _lastPos = pos;
            Dispatch(delegate(FingerEvent e) { return e.OnFingerDown(0, pos); });
        }
        else if (_down && Input.GetMouseButton(0))
        {
            Vector2 delta = pos - _lastPos;
            // A finger that moved more than DragDistance from where it went down drags from then
            // on; one held still past LongPressTime long-presses every frame.
            if (!_dragging && (pos - _downPos).sqrMagnitude > DragDistance * DragDistance)
            {
                _dragging = true;
            }
            if (_dragging)
            {
                if (delta.sqrMagnitude > 0f)
                {
                    Dispatch(delegate(FingerEvent e) { return e.OnFingerDragMove(0, pos, delta) || e.OnDragMove(pos, delta); });
                }
            }
            else if (now - _downTime >= LongPressTime)
            {
                Dispatch(delegate(FingerEvent e) { return e.OnLongPress(pos); });
            }
            _lastPos = pos;
        }

        if (_down && Input.GetMouseButtonUp(0))
        {
            _down = false;
            float held = now - _downTime;
            Dispatch(delegate(FingerEvent e) { return e.OnFingerUp(0, pos, held); });
        }
    }

    private void UpdatePinch(Vector2 pos1, Vector2 pos2)
    {
        // A second finger ends any one-finger gesture without a release.
        _down = false;
        float distance = Mathf.Sqrt((pos1 - pos2).sqrMagnitude);
        if (_pinchDistance >= 0f)
        {
            float delta = distance - _pinchDistance;
            Dispatch(delegate(FingerEvent e) { return e.OnPinchMove(pos1, pos2, delta); });
        }
        _pinchDistance = distance;
    }

    private void Dispatch(FingerHandler handler)
    {
        // A copy, since a handler may open or close scripts that register here.
        List<FingerEvent> list = _eventList.OrderByDescending(e => (int)e.Priority).ToList();
        foreach (FingerEvent fingerEvent in list)
        {
            if (fingerEvent != null && handler(fingerEvent))
            {
                return;
            }
        }
    }
}
