namespace ixteTro
{
    /// <summary>
    /// src/ names no value; values travel as their numbers.
    /// </summary>
    public enum MoneyType
    {
    }
}
