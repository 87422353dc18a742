using UnityEngine;
/// <summary>
/// 战斗中的武将状态 Normal,//可攻击(默认状态)，ActiveSkill,//正在释放主动技能 , Silence,//被沉默,Vertigo,//被眩晕,Death//死亡
/// </summary>
public enum E_BattleGeneralsStatus
{
    /// <summary>
    /// Values are ordered 0 to 4 with Death last; mirrors the enum summary.
    /// </summary>
    Normal = 0,//可攻击(默认状态)

    ActiveSkill = 1,//正在释放主动技能

    Silence = 2,//被沉默

    Vertigo = 3,//被眩晕
   
    Death = 4//死亡
}
