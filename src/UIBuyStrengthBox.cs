/*
 * A popup for buying strength. init shows the current daily strength and wires the buttons, Buy
 * sends the request, and OnReceiveEvent handles the answer, but only while the box is enabled. On
 * success it asks for the player's money and closes; on failure it shows the server's message and
 * stays open.
 */
using UnityEngine;

/// <summary>
/// Offers to buy strength: shows the strength the player has, sends the purchase, and on the
/// server's answer refreshes the money or shows why it failed. Closing calls back.
/// </summary>
public class UIBuyStrengthBox : MonoBehaviour
{
    public UILabel _labelStrength;
    public GameObject _btnBuy;
    public GameObject _btnClose;

    /// <summary>
    /// Set in init and run at most once, from Close.
    /// </summary>
    private OnDelegateWithNoArgs _closeDelegate;

    public void init(RPGManage rpg, OnDelegateWithNoArgs closeDel)
    {
        _closeDelegate = closeDel;
        _labelStrength.text = Game.getGame()._playerInfo._dailyStrength.ToString();
        WSUITools.GetOrAddUIButtonMessage(_btnBuy, gameObject, "Buy");
        WSUITools.GetOrAddUIButtonMessage(_btnClose, gameObject, "Close");
    }

    /// <summary>
    /// Listening only between enable and disable means a hidden or destroyed box does not handle
    /// answers.
    /// </summary>
    void OnEnable()
    {
        Game.getGame().AddReceiveDelegate(OnReceiveEvent);
    }

    void OnDisable()
    {
        Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
    }

    void Buy()
    {
        Game.getGame().SendRequest(CMD.CMD_BUY_STRENGTH, new ixteTro.BuyStrengthRequest(), true);
    }

    public void OnReceiveEvent(int cmd, byte[] data)
    {
        // The handler receives every command id; anything other than CMD_BUY_STRENGTH is left
        // alone.
        if ((CMD)cmd != CMD.CMD_BUY_STRENGTH)
        {
            return;
        }
        ixteTro.BuyStrengthResponse resp = ProtoBuf.Serializer.Deserialize<ixteTro.BuyStrengthResponse>(Game.BytesToStream(data));
        // State 0 means success; any other state carries the message that is shown.
        if (resp.messageResponse.state == 0)
        {
            Game.getGame().SendRequestPlayerMoney(true);
            Close();
        }
        else
        {
            WSMessageDlg.DoModal(resp.messageResponse.msg, true);
        }
    }

    void Close()
    {
        UIRootManage.DelChild(gameObject);
        if (_closeDelegate != null)
        {
            // Cleared before the call, so the callback runs at most once even if Close is reached
            // again.
            OnDelegateWithNoArgs del = _closeDelegate;
            _closeDelegate = null;
            del();
        }
    }
}
