/// <summary>
/// The explore page as kept over a battle; it shows the stages on offer.
/// </summary>
public class UIExplorePanel : UIRpgPage
{
    public void UpdateView(int tag, OnDelegateWithInt closeDel, RPGManage rpg)
    {
        InitPage(tag, closeDel, rpg);
        PGExploreInfo explore = Game.getGame()._playerInfo._exploreInfo;
        _labelInfo.text = Language.Get("关卡:{0}", explore._guideList.Count + explore._normalStageList.Count);
    }
}
