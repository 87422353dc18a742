/// <summary>
/// The pyramid page of a player high enough to have invitees: it asks for their list and says
/// whether a reward waits.
/// </summary>
public class UIPyramidPanel : UIRpgPage
{
    public void init(int tag, OnDelegateWithInt closeDel, RPGManage rpg)
    {
        InitPage(tag, closeDel, rpg);
        Game.getGame().SendRequestPyramidChildList();
        _labelInfo.text = Game.getGame()._playerInfo._pyramid.CheckHasReward() ? Language.Get("有奖励") : string.Empty;
    }
}
