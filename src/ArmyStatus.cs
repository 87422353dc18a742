/// <summary>
/// What one soldier of a general's troop is doing; the general passes its own status on to them.
/// </summary>
public enum ArmyStatus
{
    ARMY_STATUS_IDLE = 1,
    ARMY_STATUS_MOVE,
    ARMY_STATUS_NAVIGATION,
    ARMY_STATUS_ATTACK,
    ARMY_STATUS_DIE
}
