/// <summary>
/// The player's own page (settings): name, level, VIP and role id.
/// </summary>
public class UIPlayerInfoManage : UIRpgPage
{
    public void Init(int tag, OnDelegateWithInt closeDel)
    {
        InitPage(tag, closeDel, null);
        PlayerInfo player = Game.getGame()._playerInfo;
        _labelInfo.text = string.Format("{0} Lv{1} VIP{2} ID:{3}", player._nickName, player._level, player._VIP, player._roleId);
    }
}
