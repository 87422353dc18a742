/// <summary>
/// The tavern where generals are drawn; it shows how many draws are free now.
/// </summary>
public class UITavernPanel : UIRpgPage
{
    public void init(int tag, OnDelegateWithInt closeDel, RPGManage rpg)
    {
        InitPage(tag, closeDel, rpg);
        int free = 0;
        foreach (ixteTro.PubInfo info in Game.getGame()._playerInfo._pubInfoList)
        {
            if (info.leftTime <= 0)
            {
                free++;
            }
        }
        _labelInfo.text = Language.Get("免费:{0}", free);
    }
}
