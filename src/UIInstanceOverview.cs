/// <summary>
/// The battle menu listing the kinds of fights; it shows the strength they cost from, its boss
/// entry opens the team raid instances and its arena entry the arena.
/// </summary>
public class UIInstanceOverview : UIRpgPage
{
    public UnityEngine.GameObject _btnBoss;
    public UnityEngine.GameObject _btnArena;

    public void Init(int tag, OnDelegateWithInt closeDel, RPGManage rpg)
    {
        UpdateView(tag, closeDel, rpg);
    }

    public void UpdateView(int tag, OnDelegateWithInt closeDel, RPGManage rpg)
    {
        InitPage(tag, closeDel, rpg);
        _labelInfo.text = Language.Get("体力:{0}", Game.getGame()._playerInfo._dailyStrength);
    }

    void OpenBossInstance()
    {
        _rpgDelegate.OpenPage(UIPageName.BossInstance);
    }

    void OpenArena()
    {
        if (!Game.getGame().CheckOpen(WSOpenType.ARENA))
        {
            return;
        }
        _rpgDelegate.OpenPage(UIPageName.Arena);
    }
}
