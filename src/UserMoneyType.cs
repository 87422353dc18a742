using System;

/// <summary>
/// 顶部货币栏显示哪些货币，可组合；Mask 为全部
/// </summary>
[Flags]
public enum UserMoneyType
{
    Coin = 1,
    Diamond = 2,
    Strength = 4,
    Mask = Coin | Diamond | Strength,
}
