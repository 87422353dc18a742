using UnityEngine;

/// <summary>
/// Floating text of a buff effect; 0, the value of a row without "effectStrType", shows none.
/// </summary>
public enum WSBuffEffectStrType
{
    NOT_SHOW = 0, // 不显示
    ONLY_TEXT = 1, // 只显示文字
    TEXT_AND_NUM = 2, // 文字加数值
}
