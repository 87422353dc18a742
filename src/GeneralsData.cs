/*武将管理的全局数据定义*/
using UnityEngine;

/// <summary>
/// 用于定义武将的位置
/// </summary>
public enum GeneralPosition
{
    /// <summary>
    /// 0 means not in the lineup; 1 to 5 are lineup slots.
    /// </summary>
    IDLE = 0,       //0表示未上阵 
    POSITION_1 = 1, // 1 - 5 表示上阵，是
    POSITION_2 = 2,
    POSITION_3 = 3,
    POSITION_4 = 4,
    POSITION_5 = 5,
}

/// <summary>
/// 用于定义武将的状态
/// </summary>
public enum GeneralStatus
{
    /// <summary>
    /// NULL at 0 means no status; DIE at 5 is last.
    /// </summary>
    GENERAL_STATUS_NULL = 0,        //无
    GENERAL_STATUS_IDLE = 1 ,      //待机
    GENERAL_STATUS_MOVE = 2,      //移动
    GENERAL_STATUS_NAVIGATION = 3, //导航
    GENERAL_STATUS_ATTACK = 4,      //攻击
    GENERAL_STATUS_DIE = 5,      //死亡
}


/// <summary>
/// 用于定义武将的分类
/// </summary>
public enum GeneralClassify
{
    /// <summary>
    /// Card generals are 1, attached-soul generals are 2.
    /// </summary>
    GENERAL_CLASSIFY_CARD = 1,      // 卡牌|武将
    GENERAL_CLASSIFY_FUSHANG = 2,         // 附魂|符将
}
