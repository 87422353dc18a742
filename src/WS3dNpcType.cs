using UnityEngine;

/// <summary>
/// Kind of a town NPC ("type" in WS3dNpcInfo); 0 is a plain NPC with no special page.
/// </summary>
public enum WS3dNpcType
{
    BLACK_MARKET = 1, // 黑市商人
    SKY_LADDER_NPC = 2, // 天梯
}
