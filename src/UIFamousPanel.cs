/// <summary>
/// The famous generals page, opened on a part; closing also hands that part to the opener's
/// callback.
/// </summary>
public class UIFamousPanel : UIRpgPage
{
    /// <summary>
    /// The parts the page opens on, by index (-1: the default one).
    /// </summary>
    public enum OPEN
    {
    }

    private OPEN _open;
    private OnDelegateWithInt _openCloseDelegate;

    public void Init(int tag, OnDelegateWithInt closeDel, RPGManage rpg, OPEN open, OnDelegateWithInt openCloseDel)
    {
        InitPage(tag, closeDel, rpg);
        _open = open;
        _openCloseDelegate = openCloseDel;
        _labelInfo.text = ((int)open).ToString();
    }

    public override void Close()
    {
        base.Close();
        if (_openCloseDelegate != null)
        {
            OnDelegateWithInt del = _openCloseDelegate;
            _openCloseDelegate = null;
            del((int)_open);
        }
    }
}
