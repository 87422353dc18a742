using UnityEngine;

/// <summary>
/// 用于定义战斗的先后手类型
/// </summary>
public enum FirstBattleGeneralType
{
    /// <summary>
    /// Starts at 1; 0 is neither side.
    /// </summary>
    SELF = 1,
    ENEMY = 2,
}
