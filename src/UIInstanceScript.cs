/// <summary>
/// The hero instance page; it shows the player's strength, or the level it was asked to open.
/// </summary>
public class UIInstanceScript : UIRpgPage
{
    public void Init(int tag, OnDelegateWithInt closeDel, RPGManage rpg)
    {
        UpdateView(tag, closeDel, rpg);
    }

    public void UpdateView(int tag, OnDelegateWithInt closeDel, RPGManage rpg)
    {
        InitPage(tag, closeDel, rpg);
        _labelInfo.text = Language.Get("体力:{0}", Game.getGame()._playerInfo._dailyStrength);
    }

    public void OpenSpecifiedLevels(int level)
    {
        _labelInfo.text = Language.Get("关卡:{0}", level);
    }
}
