/// <summary>
/// The technology page; it shows the hammers the player has to strengthen with.
/// </summary>
public class UITechManage : UIRpgPage
{
    public void Init(int tag, OnDelegateWithInt closeDel, RPGManage rpg)
    {
        InitPage(tag, closeDel, rpg);
        _labelInfo.text = Language.Get("治世之锤:{0}", Game.getGame()._playerInfo._hammer);
    }
}
