/// <summary>
/// A store page of the given store type.
/// </summary>
public class UIStorePanel : UIRpgPage
{
    public void init(int tag, OnDelegateWithInt closeDel, RPGManage rpg, ixteTro.StoreType type)
    {
        InitPage(tag, closeDel, rpg);
        _labelInfo.text = type.ToString();
    }
}
