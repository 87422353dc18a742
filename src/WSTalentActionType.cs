using UnityEngine;

/// <summary>
/// How a talent acts ("actionType" in WSTalentInfo); None is also what an unknown talent gives.
/// </summary>
public enum WSTalentActionType
{
    None = 0,
    HitOffset = 1, // 抵消伤害
}
