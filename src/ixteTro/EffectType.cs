/*
 * Kinds of FightEffectInfo; each member's number is the value sent on the wire, and 0 names no
 * member.
 */
namespace ixteTro
{
    public enum EffectType
    {
        armyEffect = 1,
        ambushEffect = 2
    }
}
