using System;
using UnityEngine;

/// <summary>
/// The online award button: counts down to the award's time, then says it can be taken.
/// </summary>
public class UIActivityOnline : MonoBehaviour
{
    public UILabel _labelTime;

    private long _endTime;

    /// <summary>
    /// endTime is in milliseconds since 1970, as the server sends it; curId the award's id.
    /// </summary>
    public void Init(long endTime, int curId)
    {
        _endTime = endTime;
        CancelInvoke("UpdateInfo");
        InvokeRepeating("UpdateInfo", 0f, 1f);
    }

    public void UpdateInfo()
    {
        TimeSpan left = Game.getGame().GetLeftTime(_endTime);
        if (left.TotalSeconds <= 0)
        {
            _labelTime.text = Language.Get("领取");
        }
        else
        {
            _labelTime.text = string.Format("{0:D2}:{1:D2}:{2:D2}", (int)left.TotalHours, left.Minutes, left.Seconds);
        }
    }
}
