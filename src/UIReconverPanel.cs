/// <summary>
/// The recycling page, opened on a tab; closing also hands the tab to the opener's callback.
/// </summary>
public class UIReconverPanel : UIRpgPage
{
    /// <summary>
    /// The page's tabs, by index (-1: the default one).
    /// </summary>
    public enum TAG
    {
    }

    private TAG _tab;
    private OnDelegateWithInt _tabCloseDelegate;

    public void Init(int tag, OnDelegateWithInt closeDel, RPGManage rpg, TAG tab, OnDelegateWithInt tabCloseDel)
    {
        InitPage(tag, closeDel, rpg);
        _tab = tab;
        _tabCloseDelegate = tabCloseDel;
        _labelInfo.text = ((int)tab).ToString();
    }

    public override void Close()
    {
        base.Close();
        if (_tabCloseDelegate != null)
        {
            OnDelegateWithInt del = _tabCloseDelegate;
            _tabCloseDelegate = null;
            del((int)_tab);
        }
    }
}
