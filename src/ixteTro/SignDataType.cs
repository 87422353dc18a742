namespace ixteTro
{
    /// <summary>
    /// none (0, also the absent value) means not signed in today, which lights the sign button.
    /// </summary>
    public enum SignDataType
    {
        none = 0
    }
}
