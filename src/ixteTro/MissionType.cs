namespace ixteTro
{
    public enum MissionType
    {
        mainMission = 1
    }
}
