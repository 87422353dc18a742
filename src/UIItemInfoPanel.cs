/// <summary>
/// An item's page: its name and description.
/// </summary>
public class UIItemInfoPanel : UIRpgPage
{
    /// <summary>
    /// Stored by init so that UpdateView can refresh the page without being given the id again.
    /// </summary>
    private int _itemId;

    public void init(int tag, OnDelegateWithInt closeDel, RPGManage rpg, int itemId)
    {
        _itemId = itemId;
        UpdateView(tag, closeDel, rpg);
    }

    public void UpdateView(int tag, OnDelegateWithInt closeDel, RPGManage rpg)
    {
        InitPage(tag, closeDel, rpg);
        WSItemShared item = Game.getGame()._wsItemSharedContainer.GetPrototype(_itemId);
        // An unknown id gives empty text; otherwise the name and intro appear on two lines, for
        // example "Sword\nSharp".
        _labelInfo.text = item != null ? item._name + "\n" + item._intro : string.Empty;
    }
}
