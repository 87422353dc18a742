using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The full chat panel: a tab for each channel and one for the block list. It lists the lines of
/// the open tab (oldest at the top), the public send count, the open private conversation and the
/// unread private mark; it sends what is typed to that channel, and a line opens its sender's card.
/// </summary>
public class UIChannelPanel : MonoBehaviour, OWTableViewDelegate
{
    public OWTableView _tableView;
    public UILabel _labelChannel;
    public UILabel _labelTarget;
    public UILabel _labelCount;
    public UIInput _input;
    public GameObject _newSign;
    public GameObject _btnPublic;
    public GameObject _btnSociety;
    public GameObject _btnPersonal;
    public GameObject _btnGroup;
    public GameObject _btnShield;
    public GameObject _btnSend;
    public GameObject _btnClose;

    private ChatManage.ChannelTag _tag = ChatManage.ChannelTag.Public;
    private List<ChatManage.PGChatInfo> _infoList = new List<ChatManage.PGChatInfo>();

    public void init(RPGManage rpg)
    {
        _tableView.Init(this);
    }

    /// <summary>
    /// The block list tab asks the server for the list; its answer refreshes the view.
    /// </summary>
    public void OpenWithTag(ChatManage.ChannelTag tag)
    {
        _tag = tag;
        ChatManage._curChannel = tag;
        ChatManage.Instance.ChangeTab(tag);
        if (tag == ChatManage.ChannelTag.Shield)
        {
            ChatManage.Instance.SendRequestShieldList();
        }
        UpdateView();
        UpdateCount();
    }

    public void UpdateView()
    {
        ChatManage chat = ChatManage.Instance;
        _labelChannel.text = _tag.ToString();
        _labelTarget.text = string.Empty;
        _infoList.Clear();
        if (_tag == ChatManage.ChannelTag.Shield)
        {
            foreach (ixteTro.RoleCardInfo role in chat.ShieldList)
            {
                ChatManage.PGChatInfo line = new ChatManage.PGChatInfo();
                line._sender = role;
                line._content = string.Empty;
                _infoList.Add(line);
            }
        }
        else if (_tag == ChatManage.ChannelTag.Personal)
        {
            if (chat.CurPrivateTarget != null)
            {
                _labelTarget.text = chat.CurPrivateTarget._target.roleName;
                _infoList.AddRange(chat.CurPrivateTarget._list);
                // The conversation on screen is read.
                if (chat.CurPrivateTarget._isNewChat)
                {
                    chat.CancelNewPersonChatForTarget(chat.CurPrivateTarget._target.roleId);
                }
            }
        }
        else
        {
            _infoList.AddRange(ChatList(chat));
        }
        NGUITools.SetActive(_newSign, chat.IsNewPersonChat());
        _tableView.UpdateTable();
    }

    public void UpdateCount()
    {
        ChatManage chat = ChatManage.Instance;
        _labelCount.text = chat.PublicUsedCount + "/" + chat.PublicTotalCount;
    }

    private List<ChatManage.PGChatInfo> ChatList(ChatManage chat)
    {
        switch (_tag)
        {
            case ChatManage.ChannelTag.Society:
                return chat.SocietyChatList;
            case ChatManage.ChannelTag.Group:
                return chat.GroupChatList;
            default:
                return chat.PublicChatList;
        }
    }

    /// <summary>
    /// The chat lists keep the newest line first; the table shows it last. The block list keeps the
    /// server's order. Rows are named cell0, cell1... from the top.
    /// </summary>
    public OWTableViewCell ConfigCellAtTable(OWTableView table, int index)
    {
        if (index >= _infoList.Count)
        {
            return null;
        }
        int n = _tag == ChatManage.ChannelTag.Shield ? index : _infoList.Count - 1 - index;
        GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Channel/UIChannelCell");
        GameObject item = UIRootManage.AddChild(table._uiTable.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
        item.name = "cell" + index;
        UIChannelCell cell = item.GetComponent<UIChannelCell>();
        cell.UpdateInfoPublic(_infoList[n], n, CellClick);
        return cell;
    }

    void CellClick(int n)
    {
        if (n < _infoList.Count && _infoList[n]._sender != null)
        {
            ChatManage.Instance.OpenRoleCard(_infoList[n]._sender);
        }
    }

    void ClickPublic()
    {
        OpenWithTag(ChatManage.ChannelTag.Public);
    }

    void ClickSociety()
    {
        OpenWithTag(ChatManage.ChannelTag.Society);
    }

    void ClickPersonal()
    {
        OpenWithTag(ChatManage.ChannelTag.Personal);
    }

    void ClickGroup()
    {
        OpenWithTag(ChatManage.ChannelTag.Group);
    }

    void ClickShield()
    {
        OpenWithTag(ChatManage.ChannelTag.Shield);
    }

    void Send()
    {
        ixteTro.ChatChannelType type = ixteTro.ChatChannelType.Public;
        if (_tag == ChatManage.ChannelTag.Society)
        {
            type = ixteTro.ChatChannelType.Society;
        }
        else if (_tag == ChatManage.ChannelTag.Personal)
        {
            type = ixteTro.ChatChannelType.Personal;
        }
        else if (_tag == ChatManage.ChannelTag.Group)
        {
            type = ixteTro.ChatChannelType.Group;
        }
        else if (_tag == ChatManage.ChannelTag.Shield)
        {
            return;
        }
        // Only the public channel is checked for repeated lines.
        ChatManage.Instance.SendChat(type, _input.value, ixteTro.PublicChatType.CommonChat, type == ixteTro.ChatChannelType.Public);
        _input.value = string.Empty;
    }

    void Close()
    {
        ChatManage.Instance.CloseChatView();
    }
}
