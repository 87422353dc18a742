// Stands in for NGUI's UIEventTrigger: runs its EventDelegate list when the object is clicked.
using System.Collections.Generic;
using UnityEngine;

public class UIEventTrigger : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    void OnClick()
    {
        if (enabled)
        {
            EventDelegate.Execute(onClick);
        }
    }
}
