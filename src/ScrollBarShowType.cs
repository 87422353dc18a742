using UnityEngine;

/// <summary>
/// 滚动条的能见度
/// </summary>
public enum ScrollBarShowType
{
    /// <summary>
    /// Implicit values 0 to 2.
    /// </summary>
    NotDisplay,
    Display,
    WhenDragging,
}
