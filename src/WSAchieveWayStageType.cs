using UnityEngine;

/// <summary>
/// Stage kind an item can be found in; the same numbers as WSAchieveWayInfo._value1.
/// </summary>
public enum WSAchieveWayStageType
{
    Common = 1, // 普通关卡
    Elite = 2, // 精英关卡
}
