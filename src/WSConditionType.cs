using UnityEngine;

/// <summary>
/// Activity condition kinds ("type" in WSConditionInfo).
/// </summary>
public enum WSConditionType
{
    Stage_Explore = 1, // 探索关卡
    Fief_Rob = 2, // 封地掠夺
    Society_Boss = 3, // 军团Boss
    Arena_Rank = 4, // 竞技场排名
}
