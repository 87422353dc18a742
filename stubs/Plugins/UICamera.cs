// Stands in for NGUI's UICamera: turns a touch on a UI object into its messages. The host calls Click for a tap.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    // What a tap on go does: OnPress(true), OnPress(false), then OnClick, each sent to every script of go.
    // An inactive object can't be hit, so it gets nothing; returns whether the messages were sent.
    public static bool Click(GameObject go)
    {
        if (go == null || !go.activeInHierarchy)
        {
            return false;
        }
        go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        if (go != null && go.activeInHierarchy)
        {
            go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        }
        if (go != null && go.activeInHierarchy)
        {
            go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        }
        return true;
    }
}
