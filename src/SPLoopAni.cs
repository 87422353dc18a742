/*
 * Steps a UISprite through numbered sprite names on a timer. Play resets the counters and shows
 * frame 0 at once. Update adds up elapsed time and advances one frame per frame time. NextFrame
 * wraps back to 0 at the end of each round, counts rounds, and stops and fires the callback once
 * _loopCount rounds are done.
 */
using UnityEngine;

/// <summary>
/// Sprite frame animation: Play shows the sprites _spritePrefix0 to _spritePrefix(_frameCount-1)
/// one per _frameTime, runs _loopCount rounds (0: until disabled), then calls back.
/// </summary>
public class SPLoopAni : MonoBehaviour
{
    public UISprite _sprite;
    public string _spritePrefix = string.Empty;
    public int _frameCount = 1;
    public float _frameTime = 0.1f;
    public int _loopCount = 1;

    private bool _playing = false;
    private int _frame = 0;
    private int _loop = 0;
    private float _time = 0f;
    private OnDelegateWithNoArgs _callback;

    public void Play(OnDelegateWithNoArgs callback = null)
    {
        _callback = callback;
        _frame = 0;
        _loop = 0;
        _time = 0f;
        _playing = true;
        ShowFrame();
    }

    protected void Update()
    {
        if (!_playing)
        {
            return;
        }
        _time += Time.deltaTime;
        // A floor of 0.01 s keeps the catch-up loop below finite when _frameTime is zero or
        // negative.
        float frameTime = _frameTime > 0.01f ? _frameTime : 0.01f;
        // One slow Update can advance several frames, and the loop also ends as soon as NextFrame
        // stops playback. For example, with 3 frames, 0.1 s per frame and 2 loops, frames 0, 1, 2,
        // 0, 1, 2 are shown, and playback stops at 0.6 s with frame 2 still on screen.
        while (_playing && _time >= frameTime)
        {
            _time -= frameTime;
            NextFrame();
        }
    }

    private void NextFrame()
    {
        _frame++;
        if (_frame >= _frameCount)
        {
            _frame = 0;
            _loop++;
            if (_loopCount > 0 && _loop >= _loopCount)
            {
                _playing = false;
                OnDelegateWithNoArgs callback = _callback;
                // Cleared before the call, so a callback that calls Play again keeps its own new
                // callback.
                _callback = null;
                if (callback != null)
                {
                    callback();
                }
                return;
            }
        }
        ShowFrame();
    }

    private void ShowFrame()
    {
        if (_sprite != null)
        {
            // For example, prefix "run" and frame 2 give the sprite name "run2".
            _sprite.spriteName = _spritePrefix + _frame;
        }
    }
}
