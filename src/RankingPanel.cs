/// <summary>
/// The rankings page, on the given ranking.
/// </summary>
public class RankingPanel : UIRpgPage
{
    public void Init(int tag, OnDelegateWithInt closeDel, ixteTro.RankingType type)
    {
        InitPage(tag, closeDel, null);
        _labelInfo.text = type.ToString();
    }
}
