using UnityEngine;

/// <summary>
/// When a boss uses a skill ("conditionType" in WSBossSkillInfo); the table's number is kept as
/// read.
/// </summary>
public enum WSBossSkillConditionType
{
}
