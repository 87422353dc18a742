/*
 * Item kinds numbered 1 to 6; the default value 0 names no member.
 */
namespace ixteTro
{
    public enum ItemType
    {
        equip = 1,
        equipChip = 2,
        generalChip = 3,
        general = 4,
        soulChip = 5,
        coin = 6
    }
}
