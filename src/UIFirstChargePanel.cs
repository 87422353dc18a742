/// <summary>
/// The first charge offer; it says whether the first charge is done. Nothing here pays.
/// </summary>
public class UIFirstChargePanel : UIRpgPage
{
    public void Init(RPGManage rpg)
    {
        SetTown(rpg);
        bool finished = Game.getGame()._playerInfo._activityInfo.isFirstChargeFinish();
        _labelInfo.text = finished ? Language.Get("已完成") : Language.Get("未完成");
    }
}
