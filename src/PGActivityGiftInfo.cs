/// <summary>
/// A gift bag on sale (the special offer or the VIP gift): how many may still be bought.
/// </summary>
public class PGActivityGiftInfo
{
    public int _leftCount = 0;

    public bool IsCanBuy()
    {
        return _leftCount > 0;
    }
}
