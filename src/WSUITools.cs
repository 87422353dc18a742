using UnityEngine;

/// <summary>
/// Wiring helpers for NGUI objects, also callable as GameObject extensions.
/// </summary>
public static class WSUITools
{
    public static T GetOrAddComponent<T>(this GameObject go) where T : Component
    {
        T comp = go.GetComponent<T>();
        if (comp == null)
        {
            comp = go.AddComponent<T>();
        }
        return comp;
    }

    /// <summary>
    /// A click on go sends the message method to target (its scripts' method of that name, even a
    /// private one). Calling again re-points the existing UIButtonMessage.
    /// </summary>
    public static UIButtonMessage GetOrAddUIButtonMessage(this GameObject go, GameObject target, string method)
    {
        UIButtonMessage msg = GetOrAddComponent<UIButtonMessage>(go);
        msg.target = target;
        msg.functionName = method;
        msg.trigger = UIButtonMessage.Trigger.OnClick;
        return msg;
    }

    /// <summary>
    /// A click on go calls method on script. Calling again replaces the click delegate rather than
    /// adding a second one.
    /// </summary>
    public static UIEventTrigger GetOrAddUIEventTrigger(this GameObject go, MonoBehaviour script, string method)
    {
        UIEventTrigger trigger = GetOrAddComponent<UIEventTrigger>(go);
        trigger.onClick.Clear();
        trigger.onClick.Add(new EventDelegate(script, method));
        return trigger;
    }
}
