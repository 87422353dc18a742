using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The army page: the generals of the battle team (or those it was opened with), one a line after
/// their count and the general to promote; its 3D card model can be hidden while dialogs cover it.
/// </summary>
public class UIArmyManage : UIRpgPage
{
    public GameObject _cardModel;

    private List<GeneralInfo> _generalList;
    private GeneralInfo _curGeneral;
    private OnDelegateWithNoArgs _backDelegate;

    /// <summary>
    /// Opened from the town menu on a tab; the general to promote, if any, is selected.
    /// </summary>
    public void Init(RPGManage rpg, int tab)
    {
        SetTown(rpg);
        _generalList = null;
        _curGeneral = Game.getGame()._generalNeedPromote;
        UpdateContentUI();
    }

    /// <summary>
    /// Opened on the given generals with one selected; del runs when the page closes.
    /// </summary>
    public void Init(List<GeneralInfo> glist, GeneralInfo info, RPGManage rpg, OnDelegateWithNoArgs del)
    {
        SetTown(rpg);
        _generalList = glist;
        _curGeneral = info;
        _backDelegate = del;
        UpdateContentUI();
    }

    public void UpdateUI(RPGManage rpg)
    {
        SetTown(rpg);
        UpdateContentUI();
    }

    public void UpdateContentUI()
    {
        List<GeneralInfo> list = _generalList != null ? _generalList : Game.getGame()._playerInfo.CurBattleGeneralList();
        string text = Language.Get("武将:{0}", list.Count);
        if (_curGeneral != null)
        {
            text += " " + _curGeneral._baseGeneralInfo._name;
        }
        foreach (GeneralInfo info in list)
        {
            text += "\n" + info._baseGeneralInfo._name;
        }
        _labelInfo.text = text;
    }

    public void SetCardModelDisplay(bool show)
    {
        NGUITools.SetActive(_cardModel, show);
    }

    public override void Close()
    {
        base.Close();
        if (_backDelegate != null)
        {
            OnDelegateWithNoArgs del = _backDelegate;
            _backDelegate = null;
            del();
        }
    }
}
