/*
 * Equipment chip item extending WSItemShared with an equipment id, value, index, frame and target
 * equipment.
 */
using UnityEngine;

public class WSEquipChipInfo : WSItemShared
{
    public int _id;
    public int _itemId;
    public int _equipId;           // 所关联的装备ID
    public int _value;             // 值
    public int _index;             // 位置
    public string _frame;          // 框

    public WSEquipInfo _targetEquipInfo;
}
