using UnityEngine;

/// <summary>
/// The bar with the player's diamonds and strength over the town and some pages. The money
/// item's plus opens the money tree (ending the money tree guide), the strength item's plus buys
/// strength.
/// </summary>
public class UIPlayerData : MonoBehaviour
{
    public UIPlayerMoneyItem _moneyItem;
    public UIPlayerMoneyItem _strengthItem;
    [System.NonSerialized]
    public bool _show = true;

    private RPGManage _rpgDelegate;

    public void init(RPGManage rpg)
    {
        _rpgDelegate = rpg;
        WSUITools.GetOrAddUIButtonMessage(_moneyItem._plusButton.gameObject, gameObject, "OpenMoneyTree");
        WSUITools.GetOrAddUIButtonMessage(_strengthItem._plusButton.gameObject, gameObject, "BuyStrength");
    }

    public void UpdateInfo()
    {
        PlayerInfo player = Game.getGame()._playerInfo;
        _moneyItem._label.text = player._diamond.ToString();
        _strengthItem._label.text = player._dailyStrength.ToString();
    }

    /// <summary>
    /// Shows the bar; every amount is shown, which is what Mask stands for.
    /// </summary>
    public void Appear(UserMoneyType types = UserMoneyType.Mask)
    {
        _show = true;
        NGUITools.SetActive(gameObject, true);
        UpdateInfo();
    }

    public void Disappear()
    {
        _show = false;
        NGUITools.SetActive(gameObject, false);
    }

    /// <summary>
    /// A page opened over another page hides the bar; the first page keeps it.
    /// </summary>
    public void HideIfNeed()
    {
        if (Game.getGame()._windowCount > 1)
        {
            Disappear();
        }
    }

    void OpenMoneyTree()
    {
        PGGuideManage guide = Game.getGame()._playerInfo._guideManage;
        if (guide.CheckCurGuide(WSGuideType.MONEY_TREE))
        {
            UIGuideNewManage.ResetParent(_moneyItem.gameObject);
            guide.SendGuideFinish();
            guide.FinishCurGuide();
        }
        _rpgDelegate.OpenPage(UIPageName.MoneyTree);
    }

    void BuyStrength()
    {
        _rpgDelegate.BuyStrength();
    }
}
