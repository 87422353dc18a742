using UnityEngine;

public enum FormatModelTitleType
{
    /// <summary>
    /// NULL is 1, not 0, and still means show nothing.
    /// </summary>
    NULL = 1, // 啥也不显示
    NAME = 2, //  显示武将名字
    HP_AND_MORALE = 3, //显示血和怒气
}
