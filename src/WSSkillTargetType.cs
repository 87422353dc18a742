using UnityEngine;

/// <summary>
/// First stage of a skill's target pick: which side, around whom.
/// </summary>
public enum WSSkillTargetType
{
    SELF_ALL = 1, // 我方全体
    TARGET_ALL = 2, // 敌方全体
    SELF_FRIEND = 3, // 自身周围友军
    SELF_ENEMY = 4, // 自身周围敌军
    TARGET_SELF = 5, // 目标周围友军
    TARGET_ENEMY = 6, // 目标及周围敌军
}
