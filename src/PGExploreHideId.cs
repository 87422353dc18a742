using UnityEngine;

/// <summary>
/// 探索的深度 0, 表示不隐藏， 1,2, 3 与出现翻牌次数对应
/// </summary>
public enum PGExploreHideId
{
    /// <summary>
    /// Values 5, 10, 15 are the hide depths for levels 1, 2, 3.
    /// </summary>
    Hide1 = 5,
    Hide2 = 10,
    Hide3 = 15,
}
