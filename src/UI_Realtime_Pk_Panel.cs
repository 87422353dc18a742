/// <summary>
/// The sky ladder (real-time fight) page; it shows whether the ladder is open now.
/// </summary>
public class UI_Realtime_Pk_Panel : UIRpgPage
{
    public void Init(RPGManage rpg)
    {
        RefreshUI(rpg);
    }

    public void RefreshUI(RPGManage rpg)
    {
        SetTown(rpg);
        _labelInfo.text = Game.getGame().IsSkyLadderOpenTime() ? Language.Get("开放中") : Language.Get("未开放");
    }
}
