/*
 * Runs a panel that buys coins with diamonds, either once or ten times. init builds a pool of ten
 * hidden TreeCell rows and wires both buttons. UpdateInfo reads the purchase count, VIP limit and
 * costs from the game state. ShakeOnce and ShakeTen check the daily VIP limit and the diamond
 * balance, reset the rows and send a buy request. OnReceiveEvent stores the returned rewards and
 * starts AddCell. AddCell then reveals one row every half second through StepEnd, and a later
 * money-check response refreshes the labels.
 */
using UnityEngine;
using System.Collections;
using ixteTro;
using System.Collections.Generic;

public class UIMoneyTreePanel : UIBase
{
    public GameObject _btnClose;

    //摇钱条数统计
    public UILabel _count;

    //按下按钮 1次
    public GameObject _btn1;

    //按下按钮 10次
    public GameObject _btn10;

    public UILabel _label1;

    public UILabel _label10;

    public UILabel _spend;

    public UILabel _get;

    public TweenScale _tweenScale;

    /// <summary>
    /// Pool of ten rows filled once in init. Row i shows reward i of the latest response.
    /// </summary>
    List<TreeCell> _cellList = new List<TreeCell>();

    public SPLoopAni _shakeAni;

    /// <summary>
    /// Index of the row being revealed. A successful buy response sets it to -1 so the first
    /// AddCell shows row 0.
    /// </summary>
    int _index = 0;

    /// <summary>
    /// Rewards copied from the last successful buy response, one entry per purchase.
    /// </summary>
    List<BuyModule> _rewards = new List<BuyModule>();

    /// <summary>
    /// Checks the diamond balance and opens the VIP page from the limit message box.
    /// </summary>
    RPGManage _rpgDelegate = null;

    // Use this for initialization
    void Start()
    {

    }

    public void Close()
    {
        StartCoroutine(CloseViewDelay(0));
    }

    /// <summary>
    /// Plays the scale tween backwards and waits 0.3 s so it can finish before the base close and
    /// the object's destruction.
    /// </summary>
    IEnumerator CloseViewDelay(int btIndex)
    {
        _tweenScale.Play(false);
        yield return new WaitForSeconds(0.3f);
        base.Close();
        PGResouceManage.Instance.DestroyRes(gameObject);
    }

    public void OnScaleAniFinished(Transform target)
    {
    }

    /// <summary>
    /// Buttons are bound through UIButtonMessage by method name. Renaming ShakeOnce or ShakeTen
    /// breaks the binding without a compile error.
    /// </summary>
    public void init(int tag, OnDelegateWithInt close, RPGManage rpg)
    {
        base.InitBase(tag, close);

        _rpgDelegate = rpg;

        WSUITools.GetOrAddUIButtonMessage(_btn1, gameObject, "ShakeOnce");
        WSUITools.GetOrAddUIButtonMessage(_btn10, gameObject, "ShakeTen");

        // Ten rows cover the largest purchase. Each row starts hidden and reports its finished
        // tween to OnAniFinished.
        for (int i = 0; i < 10; i++)
        {
            GameObject cell = (GameObject)PGResouceManage.Instance.InstantiateRes(
                     "/package_UI/VIP/TreeCell", ".prefab", typeof(GameObject), false);

            GameObject go = UIRootManage.AddChild(gameObject, cell);
            TreeCell tc = go.GetComponent<TreeCell>();
            tc.SetDelegate(OnAniFinished);
            _cellList.Add(tc);
            go.SetActive(false);
        }

        UpdateInfo();

    }

    void UpdateInfo()
    {
        PlayerInfo pi = Game.getGame()._playerInfo;
        WSVIPInfoContainer wvic = Game.getGame()._wsVipInfoContainer;
        WSVIPInfo vip = wvic.GetPrototype(pi._VIP);
        // The cost shown is for the next purchase, so it uses count + 1.
        int cost = wvic.GetCostByCountWithFunc(pi._buyCoinCount + 1, WSVIPInfo.Func.Coin);
        _count.text = pi._buyCoinCount + "/" + vip._buyCoinCount;
        _spend.text = cost.ToString();
        // The gain is 20000 plus 100 per player level. For example, level 30 shows 23000.
        _get.text = "" + (20000 + pi._level * 100);
        _label1.text = cost.ToString();
        int tot = 0;
        // The ten-buy price sums the costs of the next ten purchase numbers. With 3 already bought
        // it adds the costs of purchases 4 through 13.
        for (int i = 1; i < 11; i++)
        {
            cost = wvic.GetCostByCountWithFunc(pi._buyCoinCount + i, WSVIPInfo.Func.Coin);
            tot = tot + cost;
        }
        _label10.text = tot.ToString();
    }

    /// <summary>
    /// Returns every row to hidden, the local origin and the start of each tween, so a new run
    /// replays cleanly.
    /// </summary>
    void ResetCellList()
    {
        foreach (TreeCell tree in _cellList)
        {
            tree.gameObject.SetActive(false);
            tree.gameObject.transform.localPosition = Vector3.zero;
            tree._tweenPosition.ResetToBeginning();
            tree._tweenAlpha.ResetToBeginning();
            tree._tweenScale.ResetToBeginning();
        }
    }

    void ShakeOnce()
    {
        // Records in player data that the money tree has been used. The flag is set only once.
        if (!PGPlayerData.GetBool(PGPlayerData.KEY_MONEY_TREE))
        {
            PGPlayerData.SetBool(PGPlayerData.KEY_MONEY_TREE, true);
        }
        PlayerInfo pi = Game.getGame()._playerInfo;
        WSVIPInfoContainer wvic = Game.getGame()._wsVipInfoContainer;
        WSVIPInfo vip = wvic.GetPrototype(pi._VIP);
        // Refuses when one more purchase would pass the VIP level's limit. At or above the level
        // of the list's last prototype, only a close box is shown. Otherwise the box gets an extra
        // button and userData 456, which MessageBoxCallback handles.
        if (pi._buyCoinCount + 1 > vip._buyCoinCount)
        {
            WSVIPInfo vip1 = wvic._prototypeList[wvic._prototypeList.Count - 1];
            if (pi._VIP >= vip1._level)
            {
                WSMessageBox.DoModal(null, 0, Language.Get("提示"), Language.Get("今天的次数已用完，明天再来吧"), 
                    Language.Get("关闭"), null, false);
            }
            else
            {
                string text = Language.Get("今天已经购买{0}次了，升级VIP等级可以获得更多购买次数", pi._buyCoinCount.ToString());
                WSMessageBox.DoModal(MessageBoxCallback, 456, Language.Get("提示"), text,
                    Language.Get("查看特权"), Language.Get("关闭"), false);
            }
            return;
        }
        // If CheckPlayerDiamond fails, nothing else happens: the rows keep their state and no
        // request is sent.
        int cost = wvic.GetCostByCountWithFunc(pi._buyCoinCount + 1, WSVIPInfo.Func.Coin);
        if (!_rpgDelegate.CheckPlayerDiamond(cost))
            return;
        ResetCellList();
        // The results arrive asynchronously in OnReceiveEvent under CMD_BUY_COIN.
        Game.getGame().SendRequestBuyCoin(1);
    }

    void ShakeTen()
    {
        if (!PGPlayerData.GetBool(PGPlayerData.KEY_MONEY_TREE))
        {
            PGPlayerData.SetBool(PGPlayerData.KEY_MONEY_TREE, true);
        }
        PlayerInfo pi = Game.getGame()._playerInfo;
        WSVIPInfoContainer wvic = Game.getGame()._wsVipInfoContainer;
        WSVIPInfo vip = wvic.GetPrototype(pi._VIP);
        // All ten must fit under the limit. For example, with a limit of 20 and 12 used, 22 > 20
        // refuses the ten-buy even though 8 remain.
        if (pi._buyCoinCount + 10 > vip._buyCoinCount)
        {
            WSVIPInfo vip1 = wvic._prototypeList[wvic._prototypeList.Count - 1];
            if (pi._VIP >= vip1._level)
            {
                WSMessageBox.DoModal(null, 0, Language.Get("提示"), Language.Get("今天的次数已用完，明天再来吧"), 
                    Language.Get("关闭"), null, false);
            }
            else
            {
                string text = Language.Get("今天已经购买{0}次了，升级VIP等级可以获得更多购买次数", pi._buyCoinCount.ToString());
                WSMessageBox.DoModal(MessageBoxCallback, 456, Language.Get("提示"), text,
                    Language.Get("查看特权"), Language.Get("关闭"), false);
            }
            return;
        }
        // This is the same sum shown on the ten-buy label by UpdateInfo.
        int tot = 0;
        for (int i = 1; i < 11; i++)
        {
            int cost = wvic.GetCostByCountWithFunc(pi._buyCoinCount + i, WSVIPInfo.Func.Coin);
            tot = tot + cost;
        }

        if (!_rpgDelegate.CheckPlayerDiamond(tot))
            return;
        ResetCellList();
        // The close button stays hidden during the reveal. It comes back after the last row in
        // AddCell or on an error response.
        NGUITools.SetActive(_btnClose, false);
        Game.getGame().SendRequestBuyCoin(10);
    }

    void AddCell()
    {
        // Cancels any pending StepEnd so only one reveal timer runs at a time.
        CancelInvoke("StepEnd");
        _index++;
        if (_index >= _rewards.Count)
        {
            NGUITools.SetActive(_btnClose, true);
            Invoke("StepEnd", 0.1f);
            return;
        }
        _shakeAni.Play(null);
        TreeCell tc = _cellList[_index];
        tc.gameObject.SetActive(true);
        BuyModule bm = _rewards[_index];
        WSVIPInfoContainer wvic = Game.getGame()._wsVipInfoContainer;
        int cost = wvic.GetCostByCountWithFunc(Game.getGame()._playerInfo._buyCoinCount + 1, WSVIPInfo.Func.Coin);
        // Row numbers shown are 1-based.
        tc.UpdateInfo(_index + 1, cost, (int)bm.moneyCount, bm.multiple);
        tc._tweenPosition.Play(true);
        tc._tweenAlpha.Play(true);
        // Only crit rows get the scale tween on top of the move and fade.
        if (bm.multiple > 0)
            tc._tweenScale.Play(true);
        // The next row follows after 0.5 s, so ten rows take about five seconds.
        Invoke("StepEnd", 0.5f);
    }

    /// <summary>
    /// Receives the sender forwarded by TreeCell.OnFinished and parks that object hidden at its
    /// origin.
    /// </summary>
    public void OnAniFinished(GameObject obj)
    {
        obj.SetActive(false);
        obj.transform.localPosition = Vector3.zero;
    }

    void StepEnd()
    {
        AddCell();
    }

    public void OnEnable()
    {
        // Registering here and removing in OnDisable means responses are only handled while the
        // panel is active.
        Game.getGame().AddReceiveDelegate(OnReceiveEvent);
    }

    public void OnDisable()
    {
        Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
    }

    public void OnReceiveEvent(int cmd, byte[] data)
    {
        switch ((CMD)cmd)
        {
            case CMD.CMD_BUY_COIN:
                {
                    BuyMoneyResponse rsp = ProtoBuf.Serializer.Deserialize<BuyMoneyResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.CMD_BUY_COIN, rsp, 1);
                    // State 0 means success.
                    if (rsp.messageResponse.state == 0)
                    {
                        _index = -1;
                        PlayerInfo pi = Game.getGame()._playerInfo;
                        // The count grows by the number of reward entries returned, not by the
                        // number requested.
                        pi._buyCoinCount += rsp.buyModule.Count;

                        _rewards.Clear();
                        // GetRange makes a new list, so _rewards does not share the response's
                        // list object.
                        _rewards.AddRange(rsp.buyModule.GetRange(0, rsp.buyModule.Count));
                        AddCell();

                        // The CMD_PLAYER_MONEY_CHECK response to this request calls UpdateInfo,
                        // which refreshes the count and costs.
                        Game.getGame().SendRequestPlayerMoney(true);
                    }
                    else
                    {
                        // Re-enables close because ShakeTen hid it before sending.
                        NGUITools.SetActive(_btnClose, true);
                        WSMessageBox.DoModal(null, 0, string.Empty, rsp.messageResponse.msg, Language.Get("关闭"), null, false);
                    }
                }
                break;
            case CMD.CMD_PLAYER_MONEY_CHECK:
                {
                    PlayerMoneyResponse rsp = ProtoBuf.Serializer.Deserialize<PlayerMoneyResponse>(Game.BytesToStream(data));
                    if (rsp.messageResponse.state == 0)
                    {
                        UpdateInfo();
                    }
                }
                break;
        }
    }

    void MessageBoxCallback(int userData, int btIndex)
    {
        // Only the limit box uses 456. Its button index 1 opens the VIP intro page.
        if (userData == 456 && btIndex == 1)
        {
            _rpgDelegate.OpenPage(UIPageName.VIPIntro, 2, null, null);
        }
    }
}
