using UnityEngine;

/// <summary>
/// Lets the player confirm the figure they show in the town. Confirming ends the change-model
/// guide and reports the icon; closing without it just calls back.
/// </summary>
public class UIChooseIconPanel : MonoBehaviour
{
    public UILabel _labelTitle;
    public UISprite _icon;
    public GameObject _btnOk;
    public GameObject _btnClose;

    private OnDelegateWithInt _chooseDelegate;
    private OnDelegateWithNoArgs _closeDelegate;
    private int _iconId;

    public void init(OnDelegateWithInt chooseDel, OnDelegateWithNoArgs closeDel, int iconId, string title)
    {
        _chooseDelegate = chooseDel;
        _closeDelegate = closeDel;
        _iconId = iconId;
        _labelTitle.text = title;
        _icon.spriteName = Game.getGame().GetIconNameWithIconId(iconId);
        WSUITools.GetOrAddUIButtonMessage(_btnOk, gameObject, "Choose");
        WSUITools.GetOrAddUIButtonMessage(_btnClose, gameObject, "Close");
    }

    void Choose()
    {
        PGGuideManage guide = Game.getGame()._playerInfo._guideManage;
        if (guide.CheckCurGuide(WSGuideType.CHANGE_MODEL))
        {
            guide.SendGuideFinish();
            guide.FinishCurGuide();
        }
        UIRootManage.DelChild(gameObject);
        if (_chooseDelegate != null)
        {
            _chooseDelegate(_iconId);
        }
    }

    void Close()
    {
        UIRootManage.DelChild(gameObject);
        if (_closeDelegate != null)
        {
            _closeDelegate();
        }
    }
}
