/// <summary>
/// The society buff activity: whether it runs and the buff it adds.
/// </summary>
public class PGActivitySocietyBuffInfo
{
    public bool _isOpen = false;
    public int _addBuff = 0;
}
