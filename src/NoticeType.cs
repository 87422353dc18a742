using UnityEngine;

public enum NoticeType
{
    /// <summary>
    /// Common 0, Urgent 1.
    /// </summary>
    Common = 0,//达空
    Urgent = 1,//紧急
}
