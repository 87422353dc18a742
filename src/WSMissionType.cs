using UnityEngine;

/// <summary>
/// What a main mission asks: talk to an NPC or win a stage.
/// </summary>
public enum WSMissionType
{
    TALK = 1, // 对话
    BATTLE = 2, // 战斗
}
