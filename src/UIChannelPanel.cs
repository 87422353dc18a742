using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The full chat panel: shows the lines of one channel and the public send count, sends what is
/// typed to that channel, and closes through ChatManage.
/// </summary>
public class UIChannelPanel : MonoBehaviour
{
    public UILabel _labelChannel;
    public UILabel _labelContent;
    public UILabel _labelCount;
    public UIInput _input;
    public GameObject _btnSend;
    public GameObject _btnClose;

    private ChatManage.ChannelTag _tag = ChatManage.ChannelTag.Public;

    public void init(RPGManage rpg)
    {
        WSUITools.GetOrAddUIButtonMessage(_btnSend, gameObject, "Send");
        WSUITools.GetOrAddUIButtonMessage(_btnClose, gameObject, "Close");
    }

    public void OpenWithTag(ChatManage.ChannelTag tag)
    {
        _tag = tag;
        ChatManage._curChannel = tag;
        ChatManage.Instance.ChangeTab(tag);
        UpdateView();
        UpdateCount();
    }

    public void UpdateView()
    {
        ChatManage chat = ChatManage.Instance;
        _labelChannel.text = _tag.ToString();
        string text = string.Empty;
        if (_tag == ChatManage.ChannelTag.Shield)
        {
            foreach (ixteTro.RoleCardInfo role in chat.ShieldList)
            {
                text += role.roleName + "\n";
            }
        }
        else
        {
            foreach (ChatManage.PGChatInfo info in ChatList(chat))
            {
                string name = info._sender != null ? info._sender.roleName : string.Empty;
                text += name + ": " + info._content + "\n";
            }
        }
        _labelContent.text = text;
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
            case ChatManage.ChannelTag.Personal:
                return chat.CurPrivateTarget != null ? chat.CurPrivateTarget._list : new List<ChatManage.PGChatInfo>();
            default:
                return chat.PublicChatList;
        }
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
