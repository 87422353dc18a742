using UnityEngine;

/// <summary>
/// Equipment slots.
/// </summary>
public enum WSEquipType
{
    Weapon = 1, // 武器
    Armor = 2, // 护甲
    Cloak = 3, // 披风
    Token = 4, // 信物
}
