/// <summary>
/// The arena page; it is given its close callback by InitBase first.
/// </summary>
public class UI_Normal_Pk_Panel : UIRpgPage
{
    public void Init(RPGManage rpg)
    {
        SetTown(rpg);
    }
}
