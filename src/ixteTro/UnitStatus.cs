/*
 * Names three unit states numbered from 1, so the default value 0 names none of them.
 */
namespace ixteTro
{
    public enum UnitStatus
    {
        wait = 1,
        move = 2,
        attack = 3
    }
}
