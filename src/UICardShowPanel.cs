using UnityEngine;

/// <summary>
/// Shows a won general; closing it calls back, so the next card can follow.
/// </summary>
public class UICardShowPanel : MonoBehaviour
{
    public UILabel _labelName;
    public UILabel _labelRank;
    public GameObject _btnClose;

    private OnDelegateWithNoArgs _closeDelegate;

    public void init(GeneralInfo info, OnDelegateWithNoArgs closeDel)
    {
        _closeDelegate = closeDel;
        _labelName.text = info._baseGeneralInfo._name;
        _labelRank.text = info._rankLevel.ToString();
        WSUITools.GetOrAddUIButtonMessage(_btnClose, gameObject, "Close");
    }

    void Close()
    {
        UIRootManage.DelChild(gameObject);
        if (_closeDelegate != null)
        {
            OnDelegateWithNoArgs del = _closeDelegate;
            _closeDelegate = null;
            del();
        }
    }
}
