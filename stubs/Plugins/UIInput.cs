// Stands in for NGUI's UIInput: a text field; value is what was typed, defaultText shows while it is empty.
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public string defaultText = "";

    private string _value = "";

    public string value
    {
        get { return _value; }
        set { _value = value ?? ""; }
    }
}
