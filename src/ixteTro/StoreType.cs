namespace ixteTro
{
    /// <summary>
    /// The town store button opens store type 2, the black market store is another one.
    /// </summary>
    public enum StoreType
    {
        Black = 3
    }
}
