/// <summary>
/// The contacts page on a tab; it shows the waiting strength gifts and contact requests.
/// </summary>
public class UIContactsPanel : UIRpgPage
{
    public enum PTAG
    {
        List = 0,
    }

    public void init(int tag, OnDelegateWithInt closeDel, RPGManage rpg, PTAG page)
    {
        UpdateView(tag, closeDel, rpg);
    }

    public void UpdateView(int tag, OnDelegateWithInt closeDel, RPGManage rpg)
    {
        InitPage(tag, closeDel, rpg);
        PlayerInfo player = Game.getGame()._playerInfo;
        _labelInfo.text = Language.Get("体力:{0} 申请:{1}", player._contactsWishList.Count, player._contactsRequestList.Count);
    }
}
