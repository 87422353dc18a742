/*
 * Four retainer kinds numbered from 1. The default enum value 0 matches no named member.
 */
namespace ixteTro
{
    public enum RetainerType
    {
        FORCE = 1,
        INTELLIGENCE = 2,
        TROOPS = 3,
        MORALE = 4
    }
}
