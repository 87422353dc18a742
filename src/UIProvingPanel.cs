/// <summary>
/// The proving ground page (also opened over other pages as ProvingAdd); it shows the strength.
/// </summary>
public class UIProvingPanel : UIRpgPage
{
    public void init(int tag, OnDelegateWithInt closeDel, RPGManage rpg)
    {
        UpdateView(tag, closeDel, rpg);
    }

    public void UpdateView(int tag, OnDelegateWithInt closeDel, RPGManage rpg)
    {
        InitPage(tag, closeDel, rpg);
        UpdateView(rpg);
    }

    public void UpdateView(RPGManage rpg)
    {
        SetTown(rpg);
        _labelInfo.text = Language.Get("体力:{0}", Game.getGame()._playerInfo._dailyStrength);
    }
}
