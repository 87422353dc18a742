/// <summary>
/// The fief page; opening it clears the fief's new-packet mark.
/// </summary>
public class UI_Fief_Panel : UIRpgPage
{
    public void Init(int tag, OnDelegateWithInt closeDel, RPGManage rpg)
    {
        UpdateView(tag, closeDel, rpg);
    }

    public void UpdateView(int tag, OnDelegateWithInt closeDel, RPGManage rpg)
    {
        InitPage(tag, closeDel, rpg);
        Game.getGame()._playerInfo._fiefInfo._isNewRed = false;
    }
}
