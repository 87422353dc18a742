/*
 * Names two stage kinds numbered from 1, so an unset StageType is 0 and matches neither.
 */
namespace ixteTro
{
    public enum StageType
    {
        commonStage = 1,
        eliteStage = 2
    }
}
