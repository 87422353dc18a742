using UnityEngine;

public enum MineQuality
{
    /// <summary>
    /// Mine grade; 1 is normal.
    /// </summary>
    Normal = 1,//普通矿
    Rare = 2, // 稀有矿
}
