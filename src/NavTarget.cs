using UnityEngine;

/// <summary>
/// 自动寻路的目标类型
/// </summary>
public enum NavTarget
{
    /// <summary>
    /// None at 0 means no auto-navigation target.
    /// </summary>
    None,
    Mission,
    SkyLadder,
}
