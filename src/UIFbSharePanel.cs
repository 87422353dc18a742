/*
 * A two-button popup: Share opens the link in Global.ralviLorFacebookLink and then closes, and
 * Close only removes the popup.
 */
using UnityEngine;

/// <summary>
/// Invites the player to the game's Facebook page.
/// </summary>
public class UIFbSharePanel : MonoBehaviour
{
    public GameObject _btnShare;
    public GameObject _btnClose;

    public void Init()
    {
        WSUITools.GetOrAddUIButtonMessage(_btnShare, gameObject, "Share");
        WSUITools.GetOrAddUIButtonMessage(_btnClose, gameObject, "Close");
    }

    void Share()
    {
        // Application.OpenURL hands the link to the system, and the popup closes right after.
        Application.OpenURL(Global.ralviLorFacebookLink);
        Close();
    }

    void Close()
    {
        UIRootManage.DelChild(gameObject);
    }
}
