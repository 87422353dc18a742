// Stands in for iTween: static calls that add a tween component to the target. It waits out "delay",
// then moves, scales or rotates the target to the end value over "time" seconds with the "easetype"
// curve, and at the end sends "oncomplete" (with "oncompleteparams") to "oncompletetarget" or the target.
// Argument names are read case-insensitively. A new tween of one kind replaces the target's running one.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    /// <summary>
    /// This stub has only four of iTween's ease types. A name outside them that iTween accepts,
    /// such as "easeInQuad", makes Enum.Parse in Launch throw here.
    /// </summary>
    public enum EaseType
    {
        linear,
        easeOutQuad,
        easeInOutQuad,
        easeOutExpo,
    }

    private enum Kind
    {
        Move,
        Scale,
        Rotate,
    }

    private Kind _kind;
    private Dictionary<string, object> _args;
    private bool _isLocal;
    private float _time = 1f;
    private float _delay;
    private EaseType _ease = EaseType.easeOutExpo;
    private float _elapsed;
    private bool _running;
    private bool _stopped;
    private Vector3[] _points;
    private Quaternion _fromRotation;
    private Quaternion _toRotation;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.Move);
    }

    // Puts the target at "position" at once, then moves it back to where it was.
    public static void MoveFrom(GameObject target, Hashtable args)
    {
        iTween tween = Launch(target, args, Kind.Move);
        if (tween == null)
        {
            return;
        }
        Vector3 from = tween.EndPoint(tween.Arg("position"), tween.CurrentPosition());
        tween._args["position"] = tween.CurrentPosition();
        tween.SetPosition(from);
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.Scale);
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        Launch(target, args, Kind.Rotate);
    }

    // The camera fade: nothing is drawn.
    public static void CameraFadeAdd()
    {
    }

    /// <summary>
    /// Does nothing here. In iTween it fades the full-screen texture that CameraFadeAdd creates,
    /// and CameraFadeAdd also returns that texture's GameObject, which this void stub does not.
    /// </summary>
    public static void CameraFadeTo(float amount, float time)
    {
    }

    /// <summary>
    /// Only the keys time, delay, islocal, easetype, position, path, scale, rotation and the
    /// oncomplete ones are read. Other iTween keys, such as speed, looptype, onstart and onupdate,
    /// are ignored, so a tween iTween would loop runs only once here.
    /// </summary>
    private static iTween Launch(GameObject target, Hashtable args, Kind kind)
    {
        if (target == null || args == null)
        {
            return null;
        }
        foreach (iTween old in target.GetComponents<iTween>())
        {
            if (old._kind == kind && !old._stopped)
            {
                old._stopped = true;
                Destroy(old);
            }
        }
        iTween tween = target.AddComponent<iTween>();
        tween._kind = kind;
        tween._args = new Dictionary<string, object>();
        foreach (DictionaryEntry e in args)
        {
            tween._args[e.Key.ToString().ToLowerInvariant()] = e.Value;
        }
        object v = tween.Arg("time");
        if (v != null)
        {
            tween._time = Convert.ToSingle(v);
        }
        v = tween.Arg("delay");
        if (v != null)
        {
            tween._delay = Convert.ToSingle(v);
        }
        v = tween.Arg("islocal");
        if (v != null)
        {
            tween._isLocal = Convert.ToBoolean(v);
        }
        v = tween.Arg("easetype");
        if (v is EaseType)
        {
            tween._ease = (EaseType)v;
        }
        else if (v is string)
        {
            tween._ease = (EaseType)Enum.Parse(typeof(EaseType), (string)v, true);
        }
        return tween;
    }

    private object Arg(string name)
    {
        object v;
        return _args.TryGetValue(name, out v) ? v : null;
    }

    void Update()
    {
        if (_stopped)
        {
            return;
        }
        if (_delay > 0f)
        {
            _delay -= Time.deltaTime;
            return;
        }
        if (!_running)
        {
            _running = true;
            Begin();
        }
        _elapsed += Time.deltaTime;
        float t = _time > 0f ? Mathf.Clamp01(_elapsed / _time) : 1f;
        Apply(Ease(t));
        if (t >= 1f)
        {
            _stopped = true;
            Destroy(this);
            Complete();
        }
    }

    // Takes the start values once the delay is over.
    private void Begin()
    {
        if (_kind == Kind.Move)
        {
            List<Vector3> points = new List<Vector3>();
            points.Add(CurrentPosition());
            object path = Arg("path");
            if (path is Vector3[])
            {
                points.AddRange((Vector3[])path);
            }
            else if (path is Transform[])
            {
                foreach (Transform p in (Transform[])path)
                {
                    points.Add(_isLocal ? p.localPosition : p.position);
                }
            }
            else
            {
                points.Add(EndPoint(Arg("position"), points[0]));
            }
            _points = points.ToArray();
        }
        else if (_kind == Kind.Scale)
        {
            object scale = Arg("scale");
            Vector3 to = scale is Transform ? ((Transform)scale).localScale : (scale is Vector3 ? (Vector3)scale : transform.localScale);
            _points = new Vector3[] { transform.localScale, to };
        }
        else
        {
            _fromRotation = _isLocal ? transform.localRotation : transform.rotation;
            object rotation = Arg("rotation");
            if (rotation is Transform)
            {
                _toRotation = ((Transform)rotation).rotation;
            }
            else
            {
                _toRotation = rotation is Vector3 ? Quaternion.Euler((Vector3)rotation) : _fromRotation;
            }
        }
    }

    private Vector3 EndPoint(object position, Vector3 fallback)
    {
        if (position is Transform)
        {
            return _isLocal ? ((Transform)position).localPosition : ((Transform)position).position;
        }
        return position is Vector3 ? (Vector3)position : fallback;
    }

    private Vector3 CurrentPosition()
    {
        return _isLocal ? transform.localPosition : transform.position;
    }

    private void SetPosition(Vector3 p)
    {
        if (_isLocal)
        {
            transform.localPosition = p;
        }
        else
        {
            transform.position = p;
        }
    }

    private void Apply(float t)
    {
        if (_kind == Kind.Move)
        {
            SetPosition(PointOnPath(t));
        }
        else if (_kind == Kind.Scale)
        {
            transform.localScale = _points[0] + (_points[1] - _points[0]) * t;
        }
        else
        {
            Quaternion q = Quaternion.Slerp(_fromRotation, _toRotation, t);
            if (_isLocal)
            {
                transform.localRotation = q;
            }
            else
            {
                transform.rotation = q;
            }
        }
    }

    // The point at fraction t of the polyline's length.
    private Vector3 PointOnPath(float t)
    {
        // Consecutive path points are joined by straight segments and covered at constant speed.
        // iTween instead moves along a curved Catmull-Rom spline through the same points.
        float total = 0f;
        for (int i = 1; i < _points.Length; i++)
        {
            total += Vector3.Distance(_points[i - 1], _points[i]);
        }
        if (total <= 0f)
        {
            return _points[_points.Length - 1];
        }
        float want = total * t;
        for (int i = 1; i < _points.Length; i++)
        {
            float len = Vector3.Distance(_points[i - 1], _points[i]);
            if (want <= len && len > 0f)
            {
                return _points[i - 1] + (_points[i] - _points[i - 1]) * (want / len);
            }
            want -= len;
        }
        return _points[_points.Length - 1];
    }

    private float Ease(float t)
    {
        switch (_ease)
        {
            case EaseType.linear:
                return t;
            case EaseType.easeOutQuad:
                return -t * (t - 2f);
            case EaseType.easeInOutQuad:
                return t < 0.5f ? 2f * t * t : -2f * t * t + 4f * t - 1f;
            default:
                return t >= 1f ? 1f : 1f - (float)Math.Pow(2.0, -10.0 * t);
        }
    }

    private void Complete()
    {
        object name = Arg("oncomplete");
        if (name == null)
        {
            return;
        }
        GameObject target = Arg("oncompletetarget") as GameObject;
        if (target == null)
        {
            target = gameObject;
        }
        target.SendMessage(name.ToString(), Arg("oncompleteparams"), SendMessageOptions.DontRequireReceiver);
    }
}
