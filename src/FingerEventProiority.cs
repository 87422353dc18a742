/// <summary>
/// Order in which FingerEventManage offers a touch: higher values are asked first.
/// </summary>
public enum FingerEventProiority
{
    FINGER_EVENT_PROIORITY_ZERO = 0,
    FINGER_EVENT_PROIORITY_ONE = 1,
}
