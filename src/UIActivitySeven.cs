/// <summary>
/// The seven-day activity page; it shows the day awards waiting.
/// </summary>
public class UIActivitySeven : UIRpgPage
{
    public void Init(int tag, OnDelegateWithInt closeDel, RPGManage rpg)
    {
        InitPage(tag, closeDel, rpg);
        PGActivitySevenInfo seven = Game.getGame()._playerInfo._activityInfo._sevenInfo;
        _labelInfo.text = Language.Get("可领取:{0}", seven != null ? seven._awardCount : 0);
    }
}
