namespace ixteTro
{
    /// <summary>
    /// roleStop is 0, so a figure is standing unless told it moves.
    /// </summary>
    public enum RoleMoveType
    {
        roleStop = 0,
        roleMove = 1
    }
}
