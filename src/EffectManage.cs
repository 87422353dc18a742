using UnityEngine;

/// <summary>
/// A spawned effect (hit, buff, talent). A one-shot effect ends by itself after _lifeTime; a
/// looping one (_loop, as buff effects are) lasts until End. Ending tells the owner once, with
/// the handle it was played with, so the owner can release the object.
/// </summary>
public class EffectManage : MonoBehaviour
{
    public bool _loop = false;
    public float _lifeTime = 2f;

    private OnDelegateWithInt _finish;
    private int _handle;
    private float _playTime;
    private bool _playing;

    public void Play(OnDelegateWithInt finish, int handle)
    {
        _finish = finish;
        _handle = handle;
        _playTime = 0f;
        _playing = true;
    }

    public void End()
    {
        if (!_playing)
        {
            return;
        }
        _playing = false;
        if (_finish != null)
        {
            OnDelegateWithInt finish = _finish;
            _finish = null;
            finish(_handle);
        }
    }

    void Update()
    {
        if (!_playing || _loop)
        {
            return;
        }
        _playTime += Time.deltaTime;
        if (_playTime >= _lifeTime)
        {
            End();
        }
    }
}
