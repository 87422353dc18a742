/// <summary>
/// Two numbered enums for battle kinds and bullet kinds; unassigned members count up by one, so
/// PVE_BOSS is 12.
/// </summary>
public enum BattleType
{
    PVE_NORMAL = 1,
    PVP_NORMAL,
    PVP_REAL_TIME,
    PVE_FIEF_NPC,
    PVE_FIEF_ROB,
    PVE_PROVING,
    PVP_EXPLORE,
    PVP_TEST,
    PVE_SOCIETY_STAGE,
    PVP_JADE_ROB,
    PVP_WORLD_MINE_ROB,
    PVE_BOSS
}

public enum BulletType
{
    /// <summary>
    /// Zero has no name, so a default BulletType matches none of these members.
    /// </summary>
    BULLET_TYPE_NULL = -1,
    BULLET_TYPE_PARALLEL = 1,
    BULLET_TYPE_PARABOLA,
    BULLET_TYPE_PARABOLA2,
}
