using UnityEngine;

/// <summary>
/// Second stage of a skill's target pick: a filter or an extreme among the first stage's units.
/// </summary>
public enum WSSkillTargetType2
{
    ALL = 1, // 全部
    WEI = 2, // 魏
    SHU = 3, // 蜀
    WU = 4, // 吴
    MALE = 5, // 男
    FEMALE = 6, // 女
    GONG = 7, // 弓兵
    QI = 8, // 骑兵
    QIANG = 9, // 枪兵
    FORCE_MAX = 10, // 武力最高
    INTELLECT_MAX = 11, // 智力最高
    TROOPS_MAX = 12, // 兵力最高
    FAR_SELF = 13, // 离自己最远
    FAR_ENEMY = 14, // 离敌人最远
    CLOSE_SELF = 15, // 离自己最近
    CLOSE_ENEMY = 16, // 离敌人最近
}
