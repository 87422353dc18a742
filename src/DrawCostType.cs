using UnityEngine;

public enum DrawCostType
{
    /// <summary>
    /// Cost currency of a draw; starts at 1, so 0 is not a valid cost type.
    /// </summary>
    ITEM = 1, // 物品
    DIAMOND = 2,  // 钻石
    MONEY = 3,  // 金币
}
