using UnityEngine;

/// <summary>
/// The stage map: shows the stage it was opened on (by default the stage of a battle main
/// mission) and starts its fight: the battle info is set and the formation opens on the stage's
/// enemies.
/// </summary>
public class UITaskMap : UIRpgPage
{
    public GameObject _btnFight;

    private int _stageId = -1;

    /// <summary>
    /// stageId -1 opens on the main mission's stage, if it is a battle, else on the next common stage.
    /// </summary>
    public void Init(int tag, OnDelegateWithInt closeDel, RPGManage rpg, int stageId)
    {
        _stageId = stageId;
        CMainMission mission = Game.getGame()._playerInfo._mainMissionInfo;
        if (_stageId <= 0 && mission != null && mission._baseData != null && mission._baseData._type == WSMissionType.BATTLE)
        {
            _stageId = mission._baseData._typeParam;
        }
        if (_stageId <= 0)
        {
            _stageId = NextCommonStage();
        }
        WSUITools.GetOrAddUIButtonMessage(_btnFight, gameObject, "Fight");
        UpdateView(tag, closeDel, rpg);
    }

    public void UpdateView(int tag, OnDelegateWithInt closeDel, RPGManage rpg)
    {
        InitPage(tag, closeDel, rpg);
        _labelInfo.text = _stageId > 0 ? Language.Get("关卡:{0}", _stageId) : string.Empty;
    }

    /// <summary>
    /// For a page opened over another: the close callback it was given stays.
    /// </summary>
    public void UpdateView(int tag, RPGManage rpg)
    {
        UpdateView(tag, _closeDelegate, rpg);
    }

    /// <summary>
    /// Without a stage or a battle mission the map opens on the first common stage not yet passed.
    /// </summary>
    private int NextCommonStage()
    {
        foreach (WSStageInfo stage in Game.getGame()._wsCommonStageContainer._prototypeList)
        {
            if (!Game.getGame()._playerInfo._commonInstanceList.ContainsKey(stage._id))
            {
                return stage._id;
            }
        }
        return -1;
    }

    public void CloseDelay()
    {
        Invoke("Close", 0.5f);
    }

    void Fight()
    {
        if (_stageId <= 0)
        {
            return;
        }
        BattleInfo battle = new BattleInfo();
        battle._type = BattleType.PVE_NORMAL;
        battle._stageId = _stageId;
        battle._stageType = ixteTro.StageType.commonStage;
        Game.getGame()._battleInfo = battle;
        _rpgDelegate.OpenFormation(UIFormationType.Battle, Game.getGame()._wsStageUnitContainer.GetPrototypeListByStageId(_stageId));
    }
}
