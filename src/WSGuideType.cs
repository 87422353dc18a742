using UnityEngine;

/// <summary>
/// Tutorial guide kinds ("type" in WSGuideInfo).
/// </summary>
public enum WSGuideType
{
    MISSION_TALK = 1, // 任务对话
    MISSION_BATTLE = 2, // 任务战斗
    MISSION_AWARD = 3, // 任务领奖
    STAGE_2 = 4, // 第二关
    STAGE_3 = 5, // 第三关
    STAGE_4 = 6, // 第四关
    CARD_DRAW_1 = 7, // 第一次抽卡
    CARD_DRAW_2 = 8, // 第二次抽卡
    ARMY_EDIT = 9, // 布阵
    ARMY_EQUIP = 10, // 穿装备
    EQUIP_UPGRADE = 11, // 装备强化
    EQUIP_COMPOSE = 12, // 装备合成
    CARD_UPGRADE = 13, // 武将升级
    GENERAL_4 = 14, // 第四个武将
    CHANGE_MODEL = 15, // 更换形象
    ARENA = 16, // 竞技场
    FAMOUS = 17, // 名将
    FIEF = 18, // 封地
    TECH = 19, // 科技
    MONEY_TREE = 20, // 摇钱树
    STAGE_ACTIVITY = 21, // 活动关卡
    STAGE_SPECIAL = 22, // 特殊关卡
    Tactics = 23, // 兵法
    Team_Boss = 24, // 组队Boss
}
