using UnityEngine;

/// <summary>
/// Features unlocked by the lord's level ("type" in WSOpenLevel).
/// </summary>
public enum WSOpenType
{
    MAIL = 1, // 邮件
    TECH = 2, // 科技
    FAMOUS = 3, // 名将
    SOCIETY = 4, // 军团
    JADE = 5, // 玉石
    ARENA = 6, // 竞技场
    FIEF = 7, // 封地
    EXPLORE = 8, // 探索
    SKY_LADDER = 9, // 天梯
    MONEY_TREE = 10, // 摇钱树
}
