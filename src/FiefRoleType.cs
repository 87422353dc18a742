using UnityEngine;

public enum FiefRoleType
{
    /// <summary>
    /// NPC here is a general.
    /// </summary>
    PLAYER = 0, // 玩家
    NPC = 1,    // 武将
}
