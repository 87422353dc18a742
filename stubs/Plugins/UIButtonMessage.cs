// Stands in for NGUI's UIButtonMessage: on its trigger, sends functionName (with this object) to target, or to this object when target is unset.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
    public enum Trigger
    {
        OnClick,
        OnPress,
        OnRelease,
    }

    public GameObject target;
    public string functionName;
    public Trigger trigger = Trigger.OnClick;

    void OnPress(bool isPressed)
    {
        if (enabled && ((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease)))
        {
            Send();
        }
    }

    void OnClick()
    {
        if (enabled && trigger == Trigger.OnClick)
        {
            Send();
        }
    }

    private void Send()
    {
        if (string.IsNullOrEmpty(functionName))
        {
            return;
        }
        GameObject go = target != null ? target : gameObject;
        go.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
    }
}
