using UnityEngine;

/// <summary>
/// 用于定义武将品质的枚举类型
/// </summary>
public enum QualityType
{
    /// <summary>
    /// Colour ranks 1 to 6 from gray to red.
    /// </summary>
    QUALITY_TYPE_GRAY = 1, // 灰色
    QUALITY_TYPE_GREEN = 2, // 绿色
    QUALITY_TYPE_BLUE = 3, // 蓝色
    QUALITY_TYPE_PURPLE = 4, // 紫色
    QUALITY_TYPE_ORANGE = 5, // 橙色
    QUALITY_TYPE_RED = 6, // 红色
}
