namespace ixteTro
{
    /// <summary>
    /// WSBuffInfo reads the buff table's param1 column as this type.
    /// </summary>
    public enum BuffType
    {
        physic = 1,
        hp = 2,
        moreHp = 3,
        zhanSha = 4,
        force = 5,
        intellect = 6,
        giddiness = 7,
        silence = 8,
        attackBuff = 9,
        morale = 10
    }
}
