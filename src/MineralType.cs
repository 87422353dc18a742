using UnityEngine;

/// <summary>
/// 矿物类型
/// </summary>
public enum MineralType
{
    /// <summary>
    /// Null at 0 means no mineral.
    /// </summary>
    Null = 0,
    Gold = 1, // 金锭
    Diamond = 2, // 钻石
    Chip = 3, // 符石
}
