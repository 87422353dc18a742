/// <summary>
/// The seven-day activity: the number of day awards reached and not yet taken.
/// </summary>
public class PGActivitySevenInfo
{
    public int _awardCount = 0;

    public bool HasAward()
    {
        return _awardCount > 0;
    }
}
