using UnityEngine;

/// <summary>
/// 用于定义武将的性别
/// </summary>
public enum GeneralGender
{
    /// <summary>
    /// ALL at 0 means no gender restriction.
    /// </summary>
    ALL = 0, //不限性别
    MALE = 1,// 男
    FEMALE = 2,//女
}


/// <summary>
/// 用于定义武将的阵营
/// </summary>
public enum GeneralCamp
{
    /// <summary>
    /// GENERAL_CAMP_ALL at 5 means every camp, not a camp itself.
    /// </summary>
    GENERAL_CAMP_WEI = 1, // 魏
    GENERAL_CAMP_SHU = 2, // 蜀
    GENERAL_CAMP_WU = 3, // 吴
    GENERAL_CAMP_QUN = 4, // 群
    GENERAL_CAMP_ALL = 5, // 全体
}


/// <summary>
/// 用于定义武将的职业
/// </summary>
public enum GeneralType
{
    /// <summary>
    /// Class values 1 to 4.
    /// </summary>
    GENERAL_TYPE_YONG = 1, // 勇
    GENERAL_TYPE_JIANG = 2, // 将
    GENERAL_TYPE_ZHI = 3, // 智
    GENERAL_TYPE_CE = 4, // 策
}
