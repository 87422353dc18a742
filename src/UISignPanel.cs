/*
 * Opening the page asks the server for this month's sign-ins, and the sign button sends a sign-in.
 * Answers are handled only while the page is enabled. A list answer writes the month and the
 * number of entries into the info label. A successful sign answer stores the new sign type, adds
 * the award drops to the player, shows the sign count and asks for a money refresh; a failed one
 * shows the server's message.
 */
using UnityEngine;

/// <summary>
/// The daily sign-in page: asks the server for the month's sign-ins, signs in from its button,
/// and on success keeps the new sign state and the award items.
/// </summary>
public class UISignPanel : UIRpgPage
{
    public GameObject _btnSign;

    public void init(int tag, OnDelegateWithInt closeDel, RPGManage rpg)
    {
        InitPage(tag, closeDel, rpg);
        WSUITools.GetOrAddUIButtonMessage(_btnSign, gameObject, "Sign");
        // The answer comes back through OnReceiveEvent, so it is only handled while the page is
        // enabled.
        Game.getGame().SendRequest(CMD.CMD_SIGN_LIST, new ixteTro.ShowSignInfosRequest(), true);
    }

    void OnEnable()
    {
        Game.getGame().AddReceiveDelegate(OnReceiveEvent);
    }

    void OnDisable()
    {
        Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
    }

    void Sign()
    {
        Game.getGame().SendRequest(CMD.CMD_SIGN, new ixteTro.SignRequest(), true);
    }

    public void OnReceiveEvent(int cmd, byte[] data)
    {
        if ((CMD)cmd == CMD.CMD_SIGN_LIST)
        {
            ixteTro.ShowSignInfosResponse resp = ProtoBuf.Serializer.Deserialize<ixteTro.ShowSignInfosResponse>(Game.BytesToStream(data));
            if (resp.messageResponse.state == 0)
            {
                // The count is the number of entries in signDataInfos, shown together with
                // curMonth. A failed list answer leaves the label unchanged.
                _labelInfo.text = Language.Get("{0}月已签到{1}天", resp.curMonth, resp.signDataInfos.Count);
            }
        }
        else if ((CMD)cmd == CMD.CMD_SIGN)
        {
            ixteTro.SignResponse resp = ProtoBuf.Serializer.Deserialize<ixteTro.SignResponse>(Game.BytesToStream(data));
            if (resp.messageResponse.state == 0)
            {
                PlayerInfo player = Game.getGame()._playerInfo;
                player._signType = resp.signDataType;
                foreach (ixteTro.DropResult drop in resp.dropResults)
                {
                    player.UpdateItemsByDropresult(drop, true);
                }
                _labelInfo.text = Language.Get("已签到{0}天", resp.signCount);
                // Money is requested only after the drops have been applied locally.
                Game.getGame().SendRequestPlayerMoney(true);
            }
            else
            {
                WSMessageDlg.DoModal(resp.messageResponse.msg, true);
            }
        }
    }
}
