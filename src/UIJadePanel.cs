/// <summary>
/// The jade tables page; it can open straight at a table (a chat link to it).
/// </summary>
public class UIJadePanel : UIRpgPage
{
    private int _tableId = -1;

    public void Init(RPGManage rpg, int tableId)
    {
        _tableId = tableId;
        UpdateUI(rpg);
    }

    public void UpdateUI(RPGManage rpg)
    {
        SetTown(rpg);
        _labelInfo.text = _tableId > 0 ? Language.Get("房间:{0}", _tableId) : string.Empty;
    }
}
