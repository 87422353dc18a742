/// <summary>
/// The VIP page, opened on a tab; it shows the VIP level and the diamonds. Nothing here pays.
/// </summary>
public class UIVIPPanel : UIRpgPage
{
    public enum PageTag
    {
        VIPRECHARGE = 0,
        /// <summary>
        /// The privileges tab, opened from the money tree.
        /// </summary>
        VIPPRIVILEGE = 2,
    }

    public void init(int tag, OnDelegateWithInt closeDel, RPGManage rpg, PageTag page)
    {
        InitPage(tag, closeDel, rpg);
        PlayerInfo player = Game.getGame()._playerInfo;
        _labelInfo.text = string.Format("VIP{0} {1} ({2})", player._VIP, player._diamond, page);
    }
}
