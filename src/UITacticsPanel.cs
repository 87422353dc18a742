/// <summary>
/// The tactics instance page; it shows the strength.
/// </summary>
public class UITacticsPanel : UIRpgPage
{
    public void init(int tag, OnDelegateWithInt closeDel, RPGManage rpg)
    {
        UpdateView(tag, closeDel, rpg);
    }

    public void UpdateView(int tag, OnDelegateWithInt closeDel, RPGManage rpg)
    {
        InitPage(tag, closeDel, rpg);
        _labelInfo.text = Language.Get("体力:{0}", Game.getGame()._playerInfo._dailyStrength);
    }
}
