/*
 * A town page that sends fortune wheel requests through Game and handles the two answers while
 * enabled. A rank answer opens the rank popup under the center anchor and passes it the response.
 * A roll answer either shows the server's error, or applies every drop to the player's items and
 * opens the rewards popup with the same drops.
 */
using UnityEngine;
using ixteTro;

/// <summary>
/// The fortune wheel page, opened on the given part. Its rank button asks for the ranking, which
/// opens in the ranking popup; its spin button spins the wheel, and what it won goes to the player
/// and opens in the reward list.
/// </summary>
public class UIFortuneWheelPanel : UIRpgPage
{
    public GameObject _btnRank;
    public GameObject _btnRoll;

    public void init(int tag, OnDelegateWithInt closeDel, RPGManage rpg, int arg)
    {
        // The whole page setup is done by InitPage with the tag, the close callback and the town
        // manager.
        InitPage(tag, closeDel, rpg);
    }

    /// <summary>
    /// Subscribed only while enabled, so a disabled page ignores wheel answers.
    /// </summary>
    void OnEnable()
    {
        Game.getGame().AddReceiveDelegate(OnReceiveEvent);
    }

    void OnDisable()
    {
        Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
    }

    void OpenRank()
    {
        Game.getGame().SendFortuneWheelRank();
    }

    void Roll()
    {
        Game.getGame().SendFortuneWheelRoll();
    }

    void OnReceiveEvent(int cmd, byte[] data)
    {
        // Commands other than the two wheel answers fall through the switch unchanged.
        switch ((CMD)cmd)
        {
            case CMD.FORTUNEWHEEL_RANK:
                {
                    FortuneWheelRankResponse rsp = ProtoBuf.Serializer.Deserialize<FortuneWheelRankResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.FORTUNEWHEEL_RANK, rsp, 1);
                    // Loads the popup prefab, adds a copy under the center anchor, and hands it
                    // the whole rank response.
                    GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/FortuneWheel/UIFortuneWheelRankPanel", ".prefab", typeof(GameObject), false);
                    GameObject go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab);
                    go.GetComponent<UIFortuneWheelRankPanel>().Init(rsp);
                }
                break;
            case CMD.FORTUNEWHEEL_ROLL:
                {
                    FortuneWheelRollResponse rsp = ProtoBuf.Serializer.Deserialize<FortuneWheelRollResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.FORTUNEWHEEL_ROLL, rsp, 1);
                    // A nonzero state shows the message in a box with a close button, and the
                    // break skips the drops, so nothing is added to the player.
                    if (rsp.messageResponse.state != 0)
                    {
                        WSMessageBox.DoModal(null, 0, string.Empty, rsp.messageResponse.msg, Language.Get("关闭"), null, false);
                        break;
                    }
                    // Items are applied before the rewards popup opens, so the player's data
                    // already holds them while the popup is shown.
                    foreach (DropResult drop in rsp.dropResults)
                    {
                        Game.getGame()._playerInfo.UpdateItemsByDropresult(drop, true);
                    }
                    GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/FortuneWheel/UIFortuneWheelRewards", ".prefab", typeof(GameObject), false);
                    GameObject go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab);
                    go.GetComponent<UIFortuneWheelRewards>().Init(rsp.dropResults);
                }
                break;
        }
    }
}
