/*
 * A popup about one other player. UpdateInfo stores the role and the town manager, fills the
 * labels and icon, and wires the five buttons. Each action button acts on the stored role and then
 * closes the card, so UpdateInfo must run before any button is pressed.
 */
using UnityEngine;

/// <summary>
/// Another player's card: name, level and VIP, with buttons to chat with, befriend, challenge
/// or block (unblock) that player.
/// </summary>
public class UIContactsCard : MonoBehaviour
{
    public UILabel _labelName;
    public UILabel _labelLevel;
    public UILabel _labelVip;
    public UILabel _labelShield;
    public UISprite _icon;
    public GameObject _btnChat;
    public GameObject _btnAdd;
    public GameObject _btnPk;
    public GameObject _btnShield;
    public GameObject _btnClose;

    /// <summary>
    /// Set in UpdateInfo; every button handler reads its roleId.
    /// </summary>
    private ixteTro.RoleCardInfo _role;
    /// <summary>
    /// May be null; only Pk uses it.
    /// </summary>
    private RPGManage _rpgDelegate;

    public void UpdateInfo(ixteTro.RoleCardInfo role, RPGManage rpg)
    {
        _role = role;
        _rpgDelegate = rpg;
        _labelName.text = role.roleName;
        _labelLevel.text = role.roleLevel.ToString();
        _labelVip.text = role.vipLevel.ToString();
        _icon.spriteName = Game.getGame().GetIconNameWithIconId(role.roleIcon);
        // The label names the action the shield button will take: unblock if the player is already
        // blocked, block otherwise.
        _labelShield.text = ChatManage.Instance.CheckIsShieldPlayer(role.roleId) ? Language.Get("取消屏蔽") : Language.Get("屏蔽");
        WSUITools.GetOrAddUIButtonMessage(_btnChat, gameObject, "Chat");
        WSUITools.GetOrAddUIButtonMessage(_btnAdd, gameObject, "AddFriend");
        WSUITools.GetOrAddUIButtonMessage(_btnPk, gameObject, "Pk");
        WSUITools.GetOrAddUIButtonMessage(_btnShield, gameObject, "Shield");
        WSUITools.GetOrAddUIButtonMessage(_btnClose, gameObject, "Close");
    }

    void Chat()
    {
        ChatManage.Instance.OpenChatView(ChatManage.ChannelTag.Personal, _role);
        Close();
    }

    void AddFriend()
    {
        Game.getGame().SendRequestContactsAdd(_role.roleId);
        Close();
    }

    void Pk()
    {
        // Without a town manager no fight request is sent, but the card still closes.
        if (_rpgDelegate != null)
        {
            _rpgDelegate.SendPvpReq(_role.roleId);
        }
        Close();
    }

    /// <summary>
    /// ChatManage changes its block list once the server confirms.
    /// </summary>
    void Shield()
    {
        // Decides between block and unblock from the block state at click time, which matches the
        // label set when the card was filled.
        if (ChatManage.Instance.CheckIsShieldPlayer(_role.roleId))
        {
            ChatManage.Instance.CancelShield(_role.roleId);
        }
        else
        {
            ChatManage.Instance.Shield(_role.roleId);
        }
        Close();
    }

    void Close()
    {
        UIRootManage.DelChild(gameObject);
    }
}
