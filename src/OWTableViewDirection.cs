using UnityEngine;

/// <summary>
/// Horizontal is 0; Vertical takes implicit 1.
/// </summary>
public enum OWTableViewDirection
{
    /// <summary>
    /// 水平方向的管理器
    /// </summary>
    Horizontal = 0,
    /// <summary>
    /// 垂直方向的管理器
    /// </summary>
    Vertical,
}
