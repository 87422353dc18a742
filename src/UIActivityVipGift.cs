/// <summary>
/// The VIP gift offer; it shows how many may still be bought. Nothing here pays.
/// </summary>
public class UIActivityVipGift : UIRpgPage
{
    public void Init(int tag, OnDelegateWithInt closeDel, RPGManage rpg)
    {
        InitPage(tag, closeDel, rpg);
        PGActivityGiftInfo gift = Game.getGame()._playerInfo._activityInfo._vipGiftInfo;
        _labelInfo.text = (gift != null ? gift._leftCount : 0).ToString();
    }
}
