using UnityEngine;

public enum IAPItemType
{
    /// <summary>
    /// Purchasable item categories.
    /// </summary>
    MonthCard = 1,//月卡
    Diamond = 2,//钻石
}
