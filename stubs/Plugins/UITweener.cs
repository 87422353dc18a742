// Stands in for NGUI's UITweener: the base of the Tween* components. While enabled it runs from its
// current point towards the end of its direction over duration seconds (after delay), applies the value
// each frame, and on reaching the end stops, runs onFinished and sends callWhenFinished (with itself) to
// eventReceiver.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public float delay;
    public GameObject eventReceiver;
    public string callWhenFinished;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    private float _factor;
    private float _direction = 1f;
    private bool _started;
    private float _startTime;

    void Update()
    {
        if (!_started)
        {
            _started = true;
            _startTime = Time.time + delay;
        }
        if (Time.time < _startTime)
        {
            return;
        }
        float step = duration > 0f ? Time.deltaTime / duration : 1000f;
        _factor += step * _direction;
        if (_factor >= 1f || _factor <= 0f)
        {
            _factor = Mathf.Clamp01(_factor);
            Sample(_factor);
            enabled = false;
            Finished();
            return;
        }
        Sample(_factor);
    }

    private void Finished()
    {
        EventDelegate.Execute(onFinished);
        if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
        {
            eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
        }
    }

    public void Play()
    {
        Play(true);
    }

    // Runs forward (towards "to") or in reverse (towards "from") from where the tween is now.
    public void Play(bool forward)
    {
        _direction = forward ? 1f : -1f;
        enabled = true;
        Update();
    }

    // Back to the start of the current direction, with the delay to wait out again.
    public void ResetToBeginning()
    {
        _started = false;
        _factor = _direction < 0f ? 1f : 0f;
        Sample(_factor);
    }

    // Applies the value at factor (0 = from, 1 = to).
    protected abstract void Sample(float factor);
}
