/// <summary>
/// The page of all general cards; it says when chips can be composed into a general.
/// </summary>
public class UIAllCardsScript : UIRpgPage
{
    public void init(int tag, OnDelegateWithInt closeDel, RPGManage rpg)
    {
        UpdateView(tag, closeDel, rpg);
    }

    public void UpdateView(int tag, OnDelegateWithInt closeDel, RPGManage rpg)
    {
        InitPage(tag, closeDel, rpg);
        bool canCompose = Game.getGame()._playerInfo.CheckGeneralChipCompose();
        _labelInfo.text = canCompose ? Language.Get("有武将可以合成") : string.Empty;
    }
}
