// Stands in for NGUI's TweenAlpha: fades the object's widget (or else its panel) from "from" to "to".
using UnityEngine;

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    protected override void Sample(float factor)
    {
        float a = from + (to - from) * factor;
        UIWidget widget = GetComponent<UIWidget>();
        if (widget != null)
        {
            widget.alpha = a;
            return;
        }
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null)
        {
            panel.alpha = a;
        }
    }
}
