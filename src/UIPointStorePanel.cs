/// <summary>
/// A points store page of the given store type.
/// </summary>
public class UIPointStorePanel : UIRpgPage
{
    public void init(int tag, OnDelegateWithInt closeDel, RPGManage rpg, ixteTro.StoreType type)
    {
        InitPage(tag, closeDel, rpg);
        _labelInfo.text = type.ToString();
    }
}
