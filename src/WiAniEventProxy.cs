using UnityEngine;

/// <summary>
/// Sits on a model next to its Animator and passes the clips' animation events on to whoever
/// listens (the general). An event's string parameter is "clipName|index".
/// </summary>
public class WiAniEventProxy : MonoBehaviour
{
    public delegate void HandleAniEvent(string clipName, int index);

    public event HandleAniEvent EvtHandle;

    void WiAniEvent(string param)
    {
        if (EvtHandle == null || string.IsNullOrEmpty(param))
        {
            return;
        }
        string[] parts = param.Split('|');
        int index = 0;
        if (parts.Length > 1)
        {
            int.TryParse(parts[1], out index);
        }
        EvtHandle(parts[0], index);
    }
}
