// Stands in for NGUI's TweenPosition: moves the object's local position from "from" to "to".
using UnityEngine;

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void Sample(float factor)
    {
        transform.localPosition = from + (to - from) * factor;
    }
}
