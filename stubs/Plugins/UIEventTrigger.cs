// Stands in for NGUI's UIEventTrigger: runs its EventDelegate lists when the object is pressed, released or clicked.
using System.Collections.Generic;
using UnityEngine;

public class UIEventTrigger : MonoBehaviour
{
    public List<EventDelegate> onPress = new List<EventDelegate>();
    public List<EventDelegate> onRelease = new List<EventDelegate>();
    public List<EventDelegate> onClick = new List<EventDelegate>();

    void OnPress(bool pressed)
    {
        if (enabled)
        {
            EventDelegate.Execute(pressed ? onPress : onRelease);
        }
    }

    void OnClick()
    {
        if (enabled)
        {
            EventDelegate.Execute(onClick);
        }
    }
}
