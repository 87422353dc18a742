namespace ixteTro
{
    /// <summary>
    /// INVALID is 0: a guide row without a team direction reads as INVALID (any team).
    /// </summary>
    public enum TeamType
    {
        INVALID = 0,
        common = 1,
        naturalArray = 2,
        advancedArcher = 3,
        advancedPike = 4,
        frontAttack = 5,
        leftAttack = 6,
        rightAttack = 7
    }
}
