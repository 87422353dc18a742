/*
 * Holds a condition progress type and its integer progress value.
 */
using UnityEngine;

public class WSConditionProgressInfo
{
    public WSConditionProgressType _type;
    public int _progress;

    public WSConditionProgressInfo()
    { }

}
