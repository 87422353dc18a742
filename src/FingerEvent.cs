using UnityEngine;

/// <summary>
/// Base of the scripts that take touches from FingerEventManage. Each handler returns true when
/// it used the touch, which stops the manager from offering it to lower priorities; the base
/// handlers use nothing.
/// </summary>
public class FingerEvent : MonoBehaviour
{
    private FingerEventProiority _priority = FingerEventProiority.FINGER_EVENT_PROIORITY_ZERO;

    public FingerEventProiority Priority
    {
        get { return _priority; }
        set { _priority = value; }
    }

    public virtual bool OnFingerDown(int fingerIndex, Vector2 fingerPos)
    {
        return false;
    }

    /// <summary>
    /// timeHeldDown is the time in seconds between the press and this release.
    /// </summary>
    public virtual bool OnFingerUp(int fingerIndex, Vector2 fingerPos, float timeHeldDown)
    {
        return false;
    }

    public virtual bool OnFingerDragMove(int fingerIndex, Vector2 fingerPos, Vector2 delta)
    {
        return false;
    }

    public virtual bool OnDragMove(Vector2 fingerPos, Vector2 delta)
    {
        return false;
    }

    /// <summary>
    /// Sent every frame while a finger is held still past the long press time.
    /// </summary>
    public virtual bool OnLongPress(Vector2 fingerPos)
    {
        return false;
    }

    /// <summary>
    /// delta is the change of the distance between the two fingers since the last frame:
    /// positive when they spread.
    /// </summary>
    public virtual bool OnPinchMove(Vector2 fingerPos1, Vector2 fingerPos2, float delta)
    {
        return false;
    }
}
