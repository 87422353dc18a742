using UnityEngine;

/// <summary>
/// One chat line of a chat list: the sender's name and the text; a click opens the line's link,
/// as a touch on the link of its label does, or else reports its index.
/// </summary>
public class UIChannelCell : OWTableViewCell
{
    public UILabel _labelName;
    public UILabel _labelContent;

    private int _index;
    private CellSelectedCallBack _selectDelegate;

    public void UpdateInfoPublic(ChatManage.PGChatInfo info, int index, CellSelectedCallBack selectDel)
    {
        _index = index;
        _selectDelegate = selectDel;
        _labelName.text = info._sender != null ? info._sender.roleName : string.Empty;
        _labelContent.text = info._content;
        if (selectDel != null)
        {
            WSUITools.GetOrAddUIButtonMessage(gameObject, gameObject, "Click");
        }
    }

    void Click()
    {
        int link = _labelContent.text.IndexOf("[url=");
        if (link >= 0)
        {
            ChatManage.Instance.OpenUrl(_labelContent.text.Substring(link + 5, _labelContent.text.IndexOf(']', link) - link - 5));
        }
        else if (_selectDelegate != null)
        {
            _selectDelegate(_index);
        }
    }
}
