using UnityEngine;

/// <summary>
/// 用于定义武将的品质
/// </summary>
public enum GeneralQuality
{
    /// <summary>
    /// Quality ranks 1 to 5.
    /// </summary>
    GENERAL_QUALITY_1 = 1, // 一品
    GENERAL_QUALITY_2 = 2, // 二品
    GENERAL_QUALITY_3 = 3, // 三品
    GENERAL_QUALITY_4 = 4, // 四品
    GENERAL_QUALITY_5 = 5, // 五品
}
