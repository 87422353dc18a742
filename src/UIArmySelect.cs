using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lists the generals of the battle team with their army types; confirming calls back so the
/// caller sends the team change, closing leaves it as it was.
/// </summary>
public class UIArmySelect : MonoBehaviour
{
    public UILabel _labelList;
    public GameObject _btnOk;
    public GameObject _btnClose;

    private OnDelegateWithNoArgs _finishDelegate;

    public void Init(OnDelegateWithNoArgs finishDel)
    {
        _finishDelegate = finishDel;
        string text = string.Empty;
        List<GeneralInfo> list = Game.getGame()._playerInfo.CurBattleGeneralList();
        foreach (GeneralInfo info in list)
        {
            text += info._baseGeneralInfo._name + " " + info._baseGeneralInfo._armyType + "\n";
        }
        _labelList.text = text;
        WSUITools.GetOrAddUIButtonMessage(_btnOk, gameObject, "Confirm");
        WSUITools.GetOrAddUIButtonMessage(_btnClose, gameObject, "Close");
    }

    void Confirm()
    {
        Close();
        if (_finishDelegate != null)
        {
            _finishDelegate();
        }
    }

    void Close()
    {
        UIRootManage.DelChild(gameObject);
    }
}
