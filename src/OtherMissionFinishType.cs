/// <summary>
/// Finish conditions for other missions, valued one to eight.
/// </summary>
public enum OtherMissionFinishType
{
    LEVEL = 1,
    PVE_STAGE = 2,
    FIEF_COUNT = 3,
    FIEF_ROB_COUNT = 4,
    CARD = 5,//武将数量
    CARD_STAR = 6,//武将X星数量
    CARD_QUALITY_LEVEL = 7,//武将品质数量
    CARD_COLLECT = 8,//武将收集
}
