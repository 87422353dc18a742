/// <summary>
/// The fortune wheel page, opened on the given part.
/// </summary>
public class UIFortuneWheelPanel : UIRpgPage
{
    public void init(int tag, OnDelegateWithInt closeDel, RPGManage rpg, int arg)
    {
        InitPage(tag, closeDel, rpg);
        _labelInfo.text = arg.ToString();
    }
}
