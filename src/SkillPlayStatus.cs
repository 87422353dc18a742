using UnityEngine;

/// <summary>
///绝技状态
/// </summary>
public enum SkillPlayStatus
{
    /// <summary>
    /// Skill states start at 1: idle, playing, cooldown.
    /// </summary>
    SKILL_PLAY_STATUS_IDLE = 1, // 未释放状态
    SKILL_PLAY_STATUS_PLAYING = 2, // 释放中
    SKILL_PLAY_STATUS_CDING = 3, // cd中
}
