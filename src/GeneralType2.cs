using UnityEngine;

/// <summary>
/// 用于定义武将的类型
/// </summary>
public enum GeneralType2
{
    /// <summary>
    /// Combat roles 1 to 4.
    /// </summary>
    Physical = 1,//物理进攻武将
    Magic = 2,//法术进攻武将
    Defense = 3,  //防御武将
    Assist = 4,//辅助武将
}
