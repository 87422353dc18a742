using UnityEngine;

/// <summary>
/// Base of the town's pages: keeps the town (RPGManage) that opened it, shows the page's name in
/// its title and a line about what it was given in its info label, and closes from its close
/// button: the close callback gets the page id and the page is removed from the UI root.
/// </summary>
public class UIRpgPage : UIBase
{
    public GameObject _btnClose;
    public UILabel _labelTitle;
    public UILabel _labelInfo;

    protected RPGManage _rpgDelegate;

    public override void InitBase(int tag, OnDelegateWithInt closeDel)
    {
        base.InitBase(tag, closeDel);
        _labelTitle.text = ((UIPageName)tag).ToString();
        WSUITools.GetOrAddUIButtonMessage(_btnClose, gameObject, "Close");
    }

    /// <summary>
    /// Keeps the town; a page opened without InitBase still closes from its button.
    /// </summary>
    protected void SetTown(RPGManage rpg)
    {
        _rpgDelegate = rpg;
        WSUITools.GetOrAddUIButtonMessage(_btnClose, gameObject, "Close");
    }

    protected void InitPage(int tag, OnDelegateWithInt closeDel, RPGManage rpg)
    {
        InitBase(tag, closeDel);
        SetTown(rpg);
    }

    public new virtual void Close()
    {
        base.Close();
        UIRootManage.DelChild(gameObject);
    }
}
