/// <summary>
/// The pyramid page of an invited player: it asks for the rewards of the inviter's line and says
/// whether one waits.
/// </summary>
public class UIPyramidChildPanel : UIRpgPage
{
    public void init(int tag, OnDelegateWithInt closeDel, RPGManage rpg)
    {
        InitPage(tag, closeDel, rpg);
        Game.getGame().SendRequestPyramidParentRewardList();
        _labelInfo.text = Game.getGame()._playerInfo._pyramid.CheckHasReward() ? Language.Get("有奖励") : string.Empty;
    }
}
