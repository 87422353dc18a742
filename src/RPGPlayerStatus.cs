using UnityEngine;

/// <summary>
/// 用于定义角色状态的类型
/// </summary>
public enum RPGPlayerStatus
{
    /// <summary>
    /// NULL at 0 means unknown.
    /// </summary>
    RPGPLAYER_STATUS_NULL = 0,   // 未知
    RPGPLAYER_STATUS_MOVE = 1,   // 移动
    RPGPLAYER_STATUS_IDLE = 2,   // 待机
}
