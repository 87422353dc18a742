/*
 * Mission categories numbered from 1; ProtoMissionInfo.type holds one as a varint.
 */
namespace ixteTro
{
    public enum MissionType
    {
        mainMission = 1,
        otherMission = 2,
        dailyMission = 3,
        achievementMission = 4
    }
}
