// Stands in for NGUI's UIButtonScale: scales the button up while it is pressed, while enabled.
using UnityEngine;

public class UIButtonScale : MonoBehaviour
{
    public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);

    private Vector3 _scale;
    private bool _init;

    void OnPress(bool isPressed)
    {
        if (!enabled)
        {
            return;
        }
        Transform t = transform;
        if (!_init)
        {
            _scale = t.localScale;
            _init = true;
        }
        t.localScale = isPressed ? Vector3.Scale(_scale, pressed) : _scale;
    }
}
