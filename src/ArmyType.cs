/// <summary>
/// 兵种：枪兵、弓兵、骑兵；数值与配置表的 armyType 一致
/// </summary>
public enum ArmyType
{
    ARMY_TYPE_QIANG = 1,    // 枪兵
    ARMY_TYPE_GONG = 2,     // 弓兵
    ARMY_TYPE_QI = 3,       // 骑兵
}
