/*
 * Fills the name, level and VIP labels from the champion info on the player data, and wires the
 * close button to remove this popup.
 */
using UnityEngine;

/// <summary>
/// Details of the arena champion shown on the town's statue.
/// </summary>
public class UIArenaFirst : MonoBehaviour
{
    public UILabel _labelName;
    public UILabel _labelLevel;
    public UILabel _labelVip;
    public GameObject _btnClose;

    public void Init()
    {
        ixteTro.RoleCardInfo info = Game.getGame()._playerInfo._arenaFirstPlayerInfo;
        // With no champion info, the labels keep their prefab text, but the close button is still
        // wired.
        if (info != null)
        {
            _labelName.text = info.roleName;
            _labelLevel.text = info.roleLevel.ToString();
            _labelVip.text = info.vipLevel.ToString();
        }
        WSUITools.GetOrAddUIButtonMessage(_btnClose, gameObject, "Close");
    }

    void Close()
    {
        UIRootManage.DelChild(gameObject);
    }
}
