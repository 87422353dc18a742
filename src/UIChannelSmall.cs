using UnityEngine;

/// <summary>
/// The small chat box of the town: shows the latest lines and a mark for unread private chat;
/// a click on it calls back (ChatManage opens the full chat).
/// </summary>
public class UIChannelSmall : MonoBehaviour
{
    public UILabel _label;
    public GameObject _newSign;

    private OnDelegateWithNoArgs _clickDelegate;

    public void Init(OnDelegateWithNoArgs clickDel)
    {
        _clickDelegate = clickDel;
        WSUITools.GetOrAddUIButtonMessage(gameObject, gameObject, "Click");
    }

    public void SetLabel(string text)
    {
        _label.text = text;
    }

    public void SetNew(bool isNew)
    {
        NGUITools.SetActive(_newSign, isNew);
    }

    void Click()
    {
        if (_clickDelegate != null)
        {
            _clickDelegate();
        }
    }
}
