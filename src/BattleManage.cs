/*
 * Runs one battle scene on the client. It builds the battle HUD, moves the battle through its
 * status states from ready to leaving the scene, and trades protobuf messages with the server.
 * Player input (skill press and release, combo, auto fight, give up) is checked locally and then
 * sent as a request. Server messages reaching onReceiveEvent apply buffs, kills, pauses, enemy
 * movement and the final result, and these in turn call SetStatus. While the battle runs, each
 * frame refreshes the countdown, reports changed unit states with at most one report in flight,
 * and redraws skill-target marks. Results that arrive mid-battle are kept in fields or game state
 * until ShowResult reads them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using ixteTro;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// Client side of a server-driven battle. The server decides damage, kills and the outcome. This
/// class shows them, sends the player's choices, and uses the inherited lists, status and result
/// fields as shared state between its input handlers, frame update and message handler.
/// </summary>
public class BattleManage : BattleManageBase
{
    /// <summary>
    /// Set when CMD_FIGHT_END arrives. ShowResult reads its drops and star count. The ERROR state
    /// also checks it, together with the ladder result, to decide whether the result screen can
    /// still be shown.
    /// </summary>
    private FightEndResponse _fightEndResp;

    /// <summary>
    /// Changed only by the server's auto-fight begin and end replies, so the HUD toggle shows
    /// confirmed state rather than the last tap. InitUIBattleManage passes it as the initial toggle
    /// state for ordinary battles.
    /// </summary>
    private bool _autoFight;

    /// <summary>
    /// Arena rank reply kept until the win screen calls OnMoreRewardWindow. ShowArenaBestRank uses
    /// it only in PVP_NORMAL battles and does nothing while it is null.
    /// </summary>
    private ArenaFightResponse _arenaFightResp;

    /// <summary>
    /// General whose skill button is held. PlayerSkillPress stores it only after every check
    /// passes. Release, drag-out, or a preview that finds nothing clears it. While it is null,
    /// UpdateSkillTargets and PlayerSkillRelease do nothing.
    /// </summary>
    private GeneralManage _curPressGeneral;

    /// <summary>
    /// Cleared when a fight-info change request is sent and set again by the server's reply, so at
    /// most one report is in flight. HandleKillinfos also clears it once a message says the fight
    /// is over, which stops reports for the rest of the battle.
    /// </summary>
    private bool _canSendInfoChange = true;

    /// <summary>
    /// Builds one HUD entry per general on each side, then enables controls by battle type. Each
    /// entry's tag is the unit id as a decimal string. The HUD hands that tag back to the skill
    /// handlers, and the buff handlers use it to address status and morale updates, so it must stay
    /// BattleUnitId.ToString().
    /// </summary>
    protected override void InitUIBattleManage()
    {
        // Sized from the inherited lists at the moment the HUD is built. Each index i in the array
        // holds the general at index i in the list.
        var selfList = new UIBattleGroupItem[_selfManageList.Count];

        for (int i = 0; i < _selfManageList.Count; i++)
        {
            GeneralManage gm = _selfManageList[i];
            var groupItem = new UIBattleGroupItem();
            groupItem._generalsStatus = E_BattleGeneralsStatus.Normal;
            // PlayerSkillPress and PlayerSkillRelease parse this string back with long.Parse, so
            // it must stay a plain number.
            groupItem._tag = gm.BattleUnitId.ToString();
            groupItem._text = gm._name;
            groupItem._generalIcon = gm.GeneralInfoBase._icon;
            groupItem._morale = gm._moraleValue;
            selfList[i] = groupItem;
        }

        var enemyList = new UIBattleGroupItem[_enemyManageList.Count];
        for (int i = 0; i < _enemyManageList.Count; i++)
        {
            GeneralManage gm = _enemyManageList[i];
            var groupItem = new UIBattleGroupItem();
            groupItem._generalsStatus = E_BattleGeneralsStatus.Normal;
            groupItem._tag = gm.BattleUnitId.ToString();
            groupItem._text = gm._name;
            groupItem._generalIcon = gm.GeneralInfoBase._icon;

            groupItem._morale = gm._moraleValue;
            enemyList[i] = groupItem;
        }

        _uiBattleManage.Init(selfList, enemyList);

        // Arena: auto fight is switched on with the toggle shown and locked, and the combo list is
        // shown without a release callback. No skill handlers are registered in this branch.
        if (_battleInfo._type == BattleType.PVP_NORMAL)
        {
            _uiBattleManage.SetAutoFight(isAuto: true, showAutoFight: true,
                showLock: true, autoFightDel: null);
            _uiBattleManage.SetCombo(_battleInfo._myComboSkillList, null);
        }
        else if (_battleInfo._type == BattleType.PVE_BOSS)
        {
            // Boss: auto fight starts off with an unlocked toggle, and the icon and combo lists
            // are hidden. No skill or combo callbacks are registered, so combat input goes through
            // the auto-fight toggle only.
            _uiBattleManage.SetAutoFight(isAuto: false, showAutoFight: true,
                showLock: false, autoFightDel: null);
            _uiBattleManage.SetIconListVisible(false);
            _uiBattleManage.SetComboListVisible(false);
        }
        else
        {
            // Every other battle type: the toggle starts from _autoFight and routes taps to
            // OnAutoFight. Skill press, release and drag-out are wired to the handlers below, and
            // combo taps go to PlayerReleaseCombo.
            _uiBattleManage.SetAutoFight(true, _autoFight, false,
                OnAutoFight);
            _uiBattleManage.SetSkill(PlayerSkillPress, PlayerSkillRelease,
                PlayerSkillDragOut);
            _uiBattleManage.SetCombo(_battleInfo._myComboSkillList, PlayerReleaseCombo);
        }

        // The give-up button is shown only when CheckGiveUp allows it. Otherwise it is hidden with
        // no callback, so there is nothing to tap.
        if (CheckGiveUp())
        {
            _uiBattleManage.SetGiveUp(true, ClickGiveUp);
        }
        else
        {
            _uiBattleManage.SetGiveUp(false, null);
        }
    }

    /// <summary>
    /// True once the player's level reaches the configured unlock level. Example: with an unlock
    /// level of 10, level 10 qualifies and level 9 does not.
    /// </summary>
    bool canAutoFight()
    {
        bool canAuto = false;
        if (Game.getGame()._playerInfo._level >= Game.getGame()._config.autoFightOpenLevel)
        {
            canAuto = true;
        }
        return canAuto;
    }

    /// <summary>
    /// Called by the HUD toggle and by OnBattleBegin. Below the unlock level it only shows a modal
    /// with that level. Once the battle has a result it does nothing. Otherwise it sends the begin
    /// or end request; _autoFight changes only when the reply arrives.
    /// </summary>
    private void OnAutoFight(bool isAuto)
    {
        if (!canAutoFight())
        {
            WSMessageDlg.DoModal(Language.Get("{0}级开启自动战斗", Game.getGame()._config.autoFightOpenLevel), true);
            return;
        }

        // After victory or defeat is known, a tap neither sends a request nor changes the stored
        // preference.
        if (_resultType != BattleResultType.BATTLE_RESULT_RUN)
        {
            return;
        }


        if (isAuto)
        {
            SendAutoFightBegin();
        }
        else
        {
            SendAutoFightEnd();
        }

        // The game-wide preference is updated without waiting for the reply. OnBattleBegin reads
        // it, so the next battle starts in the same mode even if this request is rejected.
        Game.getGame()._useAutoFight = isAuto;
    }

    /// <summary>
    /// Give up is offered only when battle info exists, the player's common instance list has more
    /// than one entry, and the type is not real-time PvP, explore or boss. Example: a normal PvE
    /// stage with two entries returns true; the same stage with one entry returns false.
    /// </summary>
    bool CheckGiveUp()
    {
        if (_battleInfo == null)
        {
            return false;
        }

        if (Game.getGame()._playerInfo._commonInstanceList.Count <= 1)
        {
            return false;
        }

        if (_battleInfo._type == BattleType.PVP_REAL_TIME || _battleInfo._type == BattleType.PVP_EXPLORE ||
            _battleInfo._type == BattleType.PVE_BOSS)
        {
            return false;
        }

        return true;
    }

    private void ClickGiveUp()
    {
        // Only sends the request. The FIGHT_GIVE_UP reply moves the battle to END_ANI when the
        // state is 0, or shows the server's message.
        Game.getGame().SendFightGiveUp();
    }

    /// <summary>
    /// Runs after the base begin step. In PvE on the stage of the current main mission, when the
    /// mission data has a positive opening talk id, the talk runs first and ShowTalkUIFinish later
    /// plays the start banner. Otherwise the start sound and banner play now, and OnBattleBegin is
    /// called when the frame animation completes.
    /// </summary>
    protected override void OnBattleBeginEnd()
    {
        base.OnBattleBeginEnd();
        if (isPve(_battleInfo._type) && Game.getGame().isStageEqualCurMission(_battleInfo._stageId) && Game.getGame()._playerInfo._mainMissionInfo._baseData._talk2>0)
        {
            SetStatus(BattleStatus.BATTLE_STATUS_BEGIN_TALK);
        }
        else
        {
            PlayAudio("/package_Sound_battle/M_War_Start");
            StartCoroutine(_uiBattleAnim.PlayFrameAnim(0.01f, Language.Get("全军出击"),
                                "/package_Effect_tongyongjineng/Prefabs/tongyongjineng",
                                OnBattleBegin));
        }
    }

    /// <summary>
    /// Called as the banner's completion callback.
    /// </summary>
    protected override void OnBattleBegin()
    {
        base.OnBattleBegin();


        // Arena battles are skipped because InitUIBattleManage already forced auto mode there.
        // Other types re-enable auto fight when the saved preference is on and the level allows
        // it, which sends a begin request.
        if (_battleInfo._type != BattleType.PVP_NORMAL)
        {
            if (canAutoFight() && Game.getGame()._useAutoFight)
            {
                OnAutoFight(true);
            }

            // Boss battles show the boss header from the group's boss info. Without that info the
            // header stays hidden.
            if (_battleInfo._type == BattleType.PVE_BOSS)
            {
                PGGroup group = Game.getGame()._playerInfo._group;
                if (group._bossInfo != null)
                {
                    _uiBattleManage.SetBossUI(true, group._bossInfo._name, group._bossInfo._iconHead);
                }
            }
        }
    }

    /// <summary>
    /// Central state machine. Setting the current status again is ignored, so each entry action
    /// runs once per transition; FinishBattleAuto and the message handlers rely on this. RUN and
    /// the skill and combo pause states have no entry action; they only gate UpdateGame and the
    /// pause handlers.
    /// </summary>
    protected override void SetStatus(BattleStatus status)
    {
        
        if (_status == status)
        {
            return;
        }

        _status = status;
        switch (_status)
        {
            // READY copies the game's battle description into _battleInfo and starts the inherited
            // Init coroutine. Every later step reads _battleInfo.
            case BattleStatus.BATTLE_STATUS_READY:
                _battleInfo = Game.getGame()._battleInfo;
                StartCoroutine(Init());
                break;
            case BattleStatus.BATTLE_STATUS_BEGIN_ANI:
                PlayBattleBegin();
                break;
            // BEGIN_TALK shows the main mission's opening dialogue with ShowTalkUIFinish as its
            // callback. That callback checks the current status to decide what follows.
            case BattleStatus.BATTLE_STATUS_BEGIN_TALK:
                Game.getGame().ShowTalkUI(Game.getGame()._playerInfo._mainMissionInfo._baseData._talk2, ShowTalkUIFinish, true, false, true, false, -1);
                break;
            case BattleStatus.BATTLE_STATUS_RUN:
                break;
            case BattleStatus.BATTLE_STATUS_PAUSE_SKILL:
                break;
            case BattleStatus.BATTLE_STATUS_PAUSE_COMBO_SKILL:
                break;
            // The PK pause freezes the battle with no callback. CMD_PAUSE_END or an error reply to
            // CMD_END_PAUSE ends it.
            case BattleStatus.BATTLE_STATUS_PAUSE_PK:
                PauseBattle(null);
                break;
            // END_ANI locks the camera. When neither side is fully dead, all generals go to the
            // "army" layer, a defeat may fade the camera to gray, and the end slow-motion finish
            // runs at once, which starts PlayBattleEndAni. When one side is fully dead, this state
            // does nothing beyond the camera lock.
            case BattleStatus.BATTLE_STATUS_END_ANI:
                if (_cameraFinger != null)
                {
                    _cameraFinger.LockMove();
                }
                // Outside this branch, for example after give-up or a decision with survivors on
                // both sides, no slow-motion step would start the end animation, so it is called
                // directly below.
                if (!isSelfAllDie() && !isEnemyAllDie())
                {
                    int layer = LayerMask.NameToLayer("army");
                    foreach (GeneralManage gm in _enemyManageList)
                    {
                        if (gm.gameObject.layer != layer)
                        {
                            NGUITools.SetLayer(gm.gameObject, layer);
                        }
                    }

                    foreach (GeneralManage gm in _selfManageList)
                    {
                        if (gm.gameObject.layer != layer)
                        {
                            NGUITools.SetLayer(gm.gameObject, layer);
                        }
                    }

                    // Gray fade only on defeat, and only when the fade component exists and the
                    // inherited _endCameraFadeGray flag is set.
                    if (_resultType == BattleResultType.BATTLE_RESULT_DEFEAT && _cameraFadeGray != null && _endCameraFadeGray)
                    {
                        _cameraFadeGray.enabled = true;
                        _cameraFadeGray.StartFadeGray(0, 0.03f);
                    }

                    PlayEndSlowFinish();
                }
                break;
            // END_WAIT only logs. PlayBattleEndAni enters it when no result is known yet, and the
            // fight-end message then restarts the end animation with no delay.
            case BattleStatus.BATTLE_STATUS_END_WAIT:
                WriteBattleLogLine("战斗结束等待，如果网络较卡，会进入此状态");
                break;
            // END_TALK plays the main mission's closing dialogue. ShowTalkUIFinish then moves on
            // to END_RESULT.
            case BattleStatus.BATTLE_STATUS_END_TALK:
                Game.getGame().ShowTalkUI(Game.getGame()._playerInfo._mainMissionInfo._baseData._talk3, ShowTalkUIFinish, true, false, true, false, -1);
                break;
            // END_RESULT plays the win sound on victory. Boss battles with pending roll items open
            // the roll panel first, which calls ShowResult when it closes. Every other case shows
            // the result now.
            case BattleStatus.BATTLE_STATUS_END_RESULT:
                if (_resultType == BattleResultType.BATTLE_RESULT_VICTORY)
                {
                    PlayAudio("/package_Sound_battle/M_War_Win");
                }
                if (IsShowRoll())
                {
                    ShowRoll();
                }
                else
                {
                    ShowResult();
                }
                break;
            // END leaves the battle. It clears the game's battle info and the group roll list,
            // releases preloaded resources, switches progress to RPG and loads that scene behind a
            // loading screen.
            case BattleStatus.BATTLE_STATUS_END:
                Game.getGame()._battleInfo = null;
                PGGroup group = Game.getGame()._playerInfo._group;
                // Emptying the roll list here means IsShowRoll in a later boss battle is false
                // until GROUP_BATTLE_ITEM_START refills it.
                group._groupBattleInfo._rollList.Clear();

                PreLoadResources.Instance.ReleaseAll();
                GameProgress.SetType(GameProgress.GameProgressType.Game_Progress_RPG);
                Game.LoadLevel("RPG");
                Loading.Instance.StartLoading(null);
                break;
            // ERROR pauses the battle. If both the fight-end response and the ladder result are
            // already stored, it goes straight to the result screen. Otherwise CMD_FIGHT_END,
            // arriving in this status, moves to END_RESULT itself.
            case BattleStatus.BATTLE_STATUS_ERROR:
                PauseBattle(null);
                if (_fightEndResp != null && Game.getGame()._playerInfo._skyLadderInfo._battleResp !=  null) {
                    SetStatus(BattleStatus.BATTLE_STATUS_END_RESULT);
                }
                break;
        }
    }

    /// <summary>
    /// With dynamic loading enabled, drops the battle sound package when this scene object is
    /// destroyed, so the package is not kept after the battle.
    /// </summary>
    private void OnDestroy()
    {
        if (Global.IsDynamicLoad())
        {
            PackageLoader.Instance.DelInitPackage("package_Sound_battle");
        }
    }


    /// <summary>
    /// Hides the HUD, waits the given seconds, then plays the win or lose animation with
    /// OnBattleAniEnd as its callback. Living generals stop moving, and the winning side's
    /// survivors play their happy animation. If the result is still unknown it enters END_WAIT
    /// instead.
    /// </summary>
    IEnumerator PlayBattleEndAni(float time)
    {
        
        _uiBattleManage.Disappear(true);

        // Callers shown here pass 0, so the wait lasts one frame before the end animation starts.
        yield return new WaitForSeconds(time);
        
        // Victory: own survivors stop and cheer, enemy survivors only stop, and the cheer sound
        // plays. Null entries in the lists are skipped.
        if (_resultType == BattleResultType.BATTLE_RESULT_VICTORY)
        {
            _uiBattleAnim.PlayBattleEnd(true, OnBattleAniEnd);
            foreach (GeneralManage gm in _selfManageList)
            {
                if (gm != null && !gm.IsDie())
                {
                    gm.StopMove();
                    gm.PlayHappyAnimation();
                }
            }
            foreach (GeneralManage gm in _enemyManageList)
            {
                if (gm != null && !gm.IsDie())
                {
                    gm.StopMove();

                }
            }

            PlayAudio("/package_Sound_battle/M_War_Cheer");
        }
        else if (_resultType == BattleResultType.BATTLE_RESULT_DEFEAT)
        {
            // Defeat mirrors the victory branch: the sad sound plays, own survivors stop, and
            // enemy survivors stop and play the happy animation.
            _uiBattleAnim.PlayBattleEnd(false, OnBattleAniEnd);
            PlayAudio("/package_Sound_battle/M_War_Sad");

            foreach (GeneralManage gm in _selfManageList)
            {
                if (gm != null && !gm.IsDie())
                {
                    gm.StopMove();
  
                }
            }
            foreach (GeneralManage gm in _enemyManageList)
            {
                if (gm != null && !gm.IsDie())
                {
                    gm.StopMove();
                    gm.PlayHappyAnimation();
                }
            }
        }
        else
        {
            // No result yet (still RUN). When CMD_FIGHT_END arrives in END_WAIT, it starts this
            // coroutine again.
            SetStatus(BattleStatus.BATTLE_STATUS_END_WAIT);
        }
    }

    /// <summary>
    /// After a PvE victory on the current main mission's stage, when the mission data has a
    /// positive closing talk id, the closing dialogue plays before the result. Defeats, other
    /// stages and other types go straight to END_RESULT.
    /// </summary>
    public void OnBattleAniEnd()
    {
        if (isPve(_battleInfo._type) && _resultType == BattleResultType.BATTLE_RESULT_VICTORY &&
            Game.getGame().isStageEqualCurMission(_battleInfo._stageId) &&
            Game.getGame()._playerInfo._mainMissionInfo._baseData._talk3 > 0)
        {
            SetStatus(BattleStatus.BATTLE_STATUS_END_TALK);
        }
        else
        {
            SetStatus(BattleStatus.BATTLE_STATUS_END_RESULT);
        }
    }

    /// <summary>
    /// True only for boss battles whose group roll list got at least one item from
    /// GROUP_BATTLE_ITEM_START.
    /// </summary>
    public bool IsShowRoll()
    {
        PGGroup group = Game.getGame()._playerInfo._group;
        if (_battleInfo._type == BattleType.PVE_BOSS && group._groupBattleInfo._rollList.Count > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Opens the roll panel at screen centre and gives it ShowResult as its completion callback.
    /// ShowResult is passed only when the prefab carries a UIGroupBossRoll component.
    /// </summary>
    void ShowRoll()
    {
        GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Group/UI_Group_Boss_Roll",
                                ".prefab", typeof(GameObject), false);
        GameObject go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null,
                            UIRootManage.UIType.UI_TYPE_DEFAULT);
        UIGroupBossRoll ui = go.GetComponent<UIGroupBossRoll>();
        if (ui != null)
        {
            ui.Init(ShowResult);
        }
    }

    /// <summary>
    /// Shows one result screen (ladder, win or lose) and updates player state from the stored
    /// responses. The order is: set the last-battle flag, close boss chat, build the screen, apply
    /// drops and progress, then the level-up popup. The popup is skipped when the star reward
    /// screen will show it later through OnMoreRewardWindow.
    /// </summary>
    public void ShowResult()
    {
        // Victory always clears the last-battle-lose flag. A defeat sets it except in society
        // stages, where the flag keeps its previous value.
        if (_resultType == BattleResultType.BATTLE_RESULT_VICTORY)
        {
            Game.getGame()._isLastBattleLose = false;
        }
        else
        {
            if (_battleInfo._type != BattleType.PVE_SOCIETY_STAGE)
            {
                Game.getGame()._isLastBattleLose = true;
            }
        }



        // Boss battles hide the bullet-screen comments and close group chat so they do not cover
        // the result screen.
        if (_battleInfo._type == BattleType.PVE_BOSS)
        {
            PGBulletScreen.GetInstance().Hide();
            GroupChatManage.Instance.Close();
        }

        GameObject prefab;
        GameObject go;

        // Stays true except for common and elite normal stages. Their star screen calls
        // OnMoreRewardWindow, which shows the level-up instead.
        bool isShowRoleUpgrade = true;

        // Real-time PvP uses the ladder screen for both outcomes. Drops come from the fight-end
        // response that CMD_FIGHT_END stored in _dropResp; dropResp stays null when none was
        // stored. The ladder battle result is passed as well, and the ladder state is reset once
        // the screen is built.
        if (_battleInfo._type == BattleType.PVP_REAL_TIME)
        {
            prefab = (GameObject) PGResouceManage.Instance.InstantiateRes(
                "/package_UI/Battle/UI_Battle_Result_Skyladder", ".prefab", typeof (GameObject), false);
            go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null);
            UI_Battle_Result_Skyladder ui = go.GetComponent<UI_Battle_Result_Skyladder>();

            PGSkyLadderInfo skyLadder = Game.getGame()._playerInfo._skyLadderInfo;

            // Starts null so a missing fight-end response still reaches UpdateItemsByDropresult
            // and the screen as null rather than throwing.
            DropResult dropResp = null;
            if (skyLadder._dropResp != null)
            {
                dropResp = skyLadder._dropResp.dropResults;
            }
            Game.getGame()._playerInfo.UpdateItemsByDropresult(dropResp, true);

            if (_resultType == BattleResultType.BATTLE_RESULT_VICTORY)
            {
                ui.Init(dropResp, OnContinueCallback, skyLadder._battleResp, true);
            }
            else
            {
                ui.Init(dropResp, OnContinueCallback, skyLadder._battleResp, false);
            }


            skyLadder.ResetAll();
        } else if (_resultType == BattleResultType.BATTLE_RESULT_VICTORY)
        {
            // Victory in any other type uses the win screen, with callbacks for continue, camera
            // shake and the extra reward window.
            prefab = (GameObject) PGResouceManage.Instance.InstantiateRes(
                "/package_UI/Battle/UI_Battle_Result_Win", ".prefab", typeof (GameObject), false);
            go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null);
            UIBattleResultWin ui = go.GetComponent<UIBattleResultWin>();
            //更改通关界面为获取星级奖励界面
            if (_battleInfo._type == BattleType.PVE_NORMAL)
            {
                // Common and elite stages pass the server's star count so the win screen can show
                // star rewards. Other stage types and other battle types pass -1.
                if (_battleInfo._stageType == ixteTro.StageType.commonStage ||
                    _battleInfo._stageType == ixteTro.StageType.eliteStage)
                {
                    ui.Init(_fightEndResp.dropResults, OnContinueCallback, OnShakeCamera, OnMoreRewardWindow,
                            _fightEndResp.star);
                    isShowRoleUpgrade = false;
                }
                else
                {
                    ui.Init(_fightEndResp.dropResults, OnContinueCallback, OnShakeCamera, OnMoreRewardWindow, -1);
                }
            }
            else
            {
                ui.Init(_fightEndResp.dropResults, OnContinueCallback, OnShakeCamera, OnMoreRewardWindow, -1);
            }

            // Progress: normal stages record their star count, and explore battles update the
            // explore state for the stage. Other types record no stage progress here.
            if (_battleInfo._type == BattleType.PVE_NORMAL)
            {
                Game.getGame()._playerInfo.UpdateStage(_battleInfo._stageId, _battleInfo._stageType, _fightEndResp.star);
            }

            else if (_battleInfo._type == BattleType.PVP_EXPLORE)
            {
                Game.getGame()._playerInfo._exploreInfo.UpdateState(_battleInfo._stageId);
            }

            // Drops for non-ladder victories are applied after the screen is built.
            Game.getGame()._playerInfo.UpdateItemsByDropresult(_fightEndResp.dropResults);
            // Jade rob: a rob result pushed earlier is shown in its own panel and then cleared, so
            // it appears once.
            if (_battleInfo._type == BattleType.PVP_JADE_ROB && Game.getGame()._playerInfo._jadeInfo._myRobResult != null)
            {
                prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/jade/UI_Jade_Award_Panel", ".prefab", typeof(GameObject), false);
                go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null);
                UIJadeAwardPanel ui2 = go.GetComponent<UIJadeAwardPanel>();
                ui2.Init(Game.getGame()._playerInfo._jadeInfo._myRobResult);
                Game.getGame()._playerInfo._jadeInfo._myRobResult = null;
            }
        }
        else
        {
            // Every non-ladder defeat uses the lose screen.
            prefab = (GameObject) PGResouceManage.Instance.InstantiateRes(
                "/package_UI/Battle/UI_Battle_Result_Lose", ".prefab", typeof (GameObject), false);
            go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null);
            UIBattleResultLose ui = go.GetComponent<UIBattleResultLose>();

            PGWorldMine mine = Game.getGame()._playerInfo._societyInfo._worldMineInfo;
            PGGroup group = Game.getGame()._playerInfo._group;
            // Lost races: an early-end mine notice or a late boss notice replaces the generic
            // message with the winner's name in red. The notice is then cleared so it shows only
            // once.
            if (_battleInfo._type == BattleType.PVP_WORLD_MINE_ROB && mine._robFightEndEarlyResp != null)
            {
                string msg = Language.Get("将军，您下手太慢，{0}抢先一步，已经占领该矿了！", Global.Red(mine._robFightEndEarlyResp.winnerName));
                ui.Init(OnContinueCallback, string.Empty, msg);
                mine._robFightEndEarlyResp = null;
            }
            else if (_battleInfo._type == BattleType.PVE_BOSS && group._groupBattleInfo._battleLateResp != null)
            {
                string msg = Language.Get("将军，您下手太慢，{0}抢先一步，已经斩杀此boss了！", Global.Red(group._groupBattleInfo._battleLateResp.winTeamName));
                ui.Init(OnContinueCallback, string.Empty, msg);
                group._groupBattleInfo._battleLateResp = null;
            }
            else
            {
                ui.Init(OnContinueCallback, Language.Get("胜负乃兵家常事，英雄请重新来过！"), string.Empty);
            }


            // An explore defeat sets the explore all-dead flag only when none of the player's
            // generals is alive. A defeat with survivors leaves the flag unchanged.
            if (_battleInfo._type == BattleType.PVP_EXPLORE)
            {
                bool all_die = true;
                foreach (GeneralManage gm in _selfManageList)
                {
                    if (!gm.IsDie())
                    {
                        all_die = false;
                        break;
                    }
                }

                if (all_die)
                {
                    Game.getGame()._playerInfo._exploreInfo._isAllDie = true;
                }
            }
        }

        // False only for common and elite normal-stage wins. There the win screen's extra reward
        // callback shows the level-up instead.
        if (isShowRoleUpgrade)
        {
            ShowRoleUpgrade();
        }
    }

    /// <summary>
    /// Extra reward callback from the win screen. It shows the arena best rank first (arena only),
    /// then the level-up.
    /// </summary>
    private void OnMoreRewardWindow()
    {
        ShowArenaBestRank();
        ShowRoleUpgrade();
    }

    /// <summary>
    /// Builds the arena result screen only for PVP_NORMAL battles with a stored
    /// ARENA_BATTLE_RESULT. In any other case nothing is shown.
    /// </summary>
    private void ShowArenaBestRank()
    {
        if (_battleInfo._type == BattleType.PVP_NORMAL && _arenaFightResp != null)
        {
            GameObject prefab =
                (GameObject)
                    PGResouceManage.Instance.InstantiateRes("/package_UI/Battle/UI_Battle_Result_Arena",
                        ".prefab", typeof(GameObject), false);
            GameObject go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab,
                null);
            UI_Battle_Result_Arena ui = go.GetComponent<UI_Battle_Result_Arena>();

            ui.Init(_arenaFightResp);
        }
    }

    /// <summary>
    /// If a level-up response is pending, shows the popup, writes the new level, adds the strength
    /// bonus, and clears the response so it is applied once. A fresh player info request is sent
    /// whether or not there was a level-up.
    /// </summary>
    private void ShowRoleUpgrade()
    {
        RoleUpgradeResponse roleUpgrade = Game.getGame()._respRoleUpgrade;
        if (roleUpgrade != null)
        {
            GameObject prefab =
                (GameObject)
                    PGResouceManage.Instance.InstantiateRes("/package_UI/public/UI_Role_Upgrade",".prefab", typeof(GameObject), false);
            GameObject go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab,null, UIRootManage.UIType.UI_TYPE_DEFAULT);
            UIRoleUpgrade ui = go.GetComponent<UIRoleUpgrade>();

            ui.Init(roleUpgrade.level, roleUpgrade.addStrength);

            // Example: daily strength 40 with addStrength 10 becomes 50, and the level becomes the
            // response's level rather than being incremented.
            Game.getGame()._playerInfo._level = roleUpgrade.level;
            Game.getGame()._playerInfo._dailyStrength += roleUpgrade.addStrength;
            Game.getGame()._respRoleUpgrade = null;
        }

        Game.getGame().SendRequestPlayerInfo(false);
    }

    /// <summary>
    /// Moving to END leaves the battle for the RPG scene.
    /// </summary>
    private void OnRetryCallback()
    {
        SetStatus(BattleStatus.BATTLE_STATUS_END);
    }

    /// <summary>
    /// HUD press handler. str is the tag built in InitUIBattleManage.
    /// </summary>
    private void PlayerSkillPress(string str)
    {
        // Any earlier selection is dropped first, so a rejected press leaves no general selected.
        _curPressGeneral = null;
        if (_resultType != BattleResultType.BATTLE_RESULT_RUN || isEnemyAllDie())
        {
            return;
        }

        // The tag must be a decimal id. A non-numeric tag makes long.Parse throw here.
        long id = long.Parse(str);

        GeneralManage gm = FindGeneralManage(id);
        if (gm == null || gm.Status == GeneralStatus.GENERAL_STATUS_DIE)
        {
            return;
        }

        // Skill slot 0's morale cost is compared with current morale. Example: cost 100 with
        // morale 80 ignores the press without a message.
        if (gm.GetSkill(0)._morale > gm._morale)
        {
            return;
        }

        // Silence and stun show a message, unlike the morale check.
        if (gm.GetSilent())
        {
            WSMessageDlg.DoModal(Language.Get("武将被沉默"), true);
            return;
        }

        if (gm.GetFreeze())
        {
            WSMessageDlg.DoModal(Language.Get("武将被眩晕"), true);
            return;
        }

        // Stored only after all checks pass. PreviewSkillTargets and SelectSkillTargets need it to
        // be non-null.
        _curPressGeneral = gm;

        PreviewSkillTargets();
    }

    /// <summary>
    /// Marks each selected target with a head sign. When there are no targets and no general shows
    /// a range circle, the skill's second description appears as a tip and the selection is
    /// dropped, so release will not cast. If a circle was drawn, the selection is kept even with
    /// zero units inside it.
    /// </summary>
    void PreviewSkillTargets()
    {
        WSSkillInfo skillInfo = _curPressGeneral.GetSkill(0);
        List<GeneralManage> targetList = SelectSkillTargets(skillInfo);

        foreach (GeneralManage gm in targetList)
        {
            gm.ShowHeadSign();
        }

        // A range skill with nobody in range still drew its circle in SelectSkillTargets, so it
        // passes these loops and keeps the selection.
        if (targetList.Count == 0)
        {
            bool noTarget = true;
            foreach (GeneralManage gm in _selfManageList)
            {
                if (gm.IsSkillCircleShow())
                {
                    noTarget = false;
                    break;
                }
            }
            
            foreach (GeneralManage gm in _enemyManageList)
            {
                if (gm.IsSkillCircleShow())
                {
                    noTarget = false;
                    break;
                }
            }

            if (noTarget)
            {
                _uiBattleManage.ShowSimpleTips(skillInfo._describe2);
                _curPressGeneral = null;

            }
        }

    }

    /// <summary>
    /// Called every running frame. Targets are recomputed because units keep moving. Current
    /// targets are marked, and every other unit on either side loses its mark.
    /// </summary>
    void UpdateSkillTargets()
    {
        if (_curPressGeneral == null)
        {
            return;
        }

        WSSkillInfo skillInfo = _curPressGeneral.GetSkill(0);
        List<GeneralManage> targetList = SelectSkillTargets(skillInfo);

        foreach (GeneralManage gm in targetList)
        {
            gm.ShowHeadSign();
        }

        // Contains is a linear search per unit, so each frame costs about side size times target
        // count.
        foreach (GeneralManage gm in _selfManageList)
        {
            if (!targetList.Contains(gm))
            {
                gm.HideHeadSign();
            }
        }

        foreach (GeneralManage gm in _enemyManageList)
        {
            if (!targetList.Contains(gm))
            {
                gm.HideHeadSign();
            }
        }
    }

    /// <summary>
    /// Two passes. First the skill's target type picks the candidates: a whole side, the caster, or
    /// units within param2 of the caster or of its current target, with a blue circle drawn for
    /// ranged picks. Then param3 filters them; the max, far and close rules pick one unit and
    /// return it when param4 &lt;= 0, or else every candidate within param4 of it.
    /// </summary>
    List<GeneralManage> SelectSkillTargets(WSSkillInfo skillInfo)
    {
        List<GeneralManage> resultList = new List<GeneralManage>();
        List<GeneralManage> backList = new List<GeneralManage>();
        // SELF_ALL and TARGET_ALL take a whole side with no range check and draw no circle.
        if (skillInfo._targetType == WSSkillTargetType.SELF_ALL)
        {
            foreach (GeneralManage gm in _selfManageList)
            {
                backList.Add(gm);
            }
        }
        else if (skillInfo._targetType == WSSkillTargetType.TARGET_ALL)
        {
            foreach (GeneralManage gm in _enemyManageList)
            {
                backList.Add(gm);
            }
        }
        else if (skillInfo._targetType == WSSkillTargetType.SELF_FRIEND)
        {
            // SELF_FRIEND with no positive radius targets only the pressing general. Otherwise it
            // takes own-side units within param2 of it.
            if (skillInfo._param2 <= 0)
            {
                backList.Add(_curPressGeneral);
            }
            else
            {
                _curPressGeneral.ShowSkillCircle(skillInfo._param2, Color.blue);
                CalculateSkillTargets(backList, _selfManageList, _curPressGeneral.MyTransform.position,
                    skillInfo._param2);
            }
        }
        else if (skillInfo._targetType == WSSkillTargetType.SELF_ENEMY)
        {
            // SELF_ENEMY needs a positive radius. With param2 <= 0 the candidate list stays empty,
            // so nothing is selected.
            if (skillInfo._param2 > 0)
            {
                _curPressGeneral.ShowSkillCircle(skillInfo._param2, Color.blue);
                CalculateSkillTargets(backList, _enemyManageList, _curPressGeneral.MyTransform.position,
                    skillInfo._param2);
            }
        }
        else if (skillInfo._targetType == WSSkillTargetType.TARGET_SELF)
        {
            // TARGET_SELF is centred on the caster's current target but collects own-side units.
            // It needs both a target and a positive radius.
            if (_curPressGeneral.TargetGeneral != null && skillInfo._param2 > 0)
            {
                _curPressGeneral.TargetGeneral.ShowSkillCircle(skillInfo._param2, Color.blue);
                CalculateSkillTargets(backList, _selfManageList,
                    _curPressGeneral.TargetGeneral.MyTransform.position, skillInfo._param2);
            }
        }
        else if (skillInfo._targetType == WSSkillTargetType.TARGET_ENEMY)
        {
            // TARGET_ENEMY needs a current target. With no positive radius only that target is
            // taken; otherwise enemies around it are taken.
            if (_curPressGeneral.TargetGeneral != null)
            {
                if (skillInfo._param2 <= 0)
                {
                    backList.Add(_curPressGeneral.TargetGeneral);
                }
                else
                {
                    _curPressGeneral.TargetGeneral.ShowSkillCircle(skillInfo._param2, Color.blue);
                    CalculateSkillTargets(backList, _enemyManageList,
                        _curPressGeneral.TargetGeneral.MyTransform.position,
                        skillInfo._param2);
                }
            }
        }


        // Any param3 value without a case leaves the result empty, even when candidates exist.
        switch (skillInfo._param3)
        {
            case WSSkillTargetType2.ALL:
                foreach (GeneralManage gm in backList)
                {
                    resultList.Add(gm);
                }
                break;
            case WSSkillTargetType2.WEI:
                foreach (GeneralManage gm in backList)
                {
                    resultList.Add(gm);
                }
                break;
            case WSSkillTargetType2.SHU:
                foreach (GeneralManage gm in backList)
                {
                    resultList.Add(gm);
                }
                break;
            case WSSkillTargetType2.WU:
                foreach (GeneralManage gm in backList)
                {
                    resultList.Add(gm);
                }
                break;
            case WSSkillTargetType2.MALE:
                foreach (GeneralManage gm in backList)
                {
                    resultList.Add(gm);
                }
                break;

            case WSSkillTargetType2.FEMALE:
                foreach (GeneralManage gm in backList)
                {
                    resultList.Add(gm);
                }
                break;

            case WSSkillTargetType2.GONG:
                foreach (GeneralManage gm in backList)
                {
                    resultList.Add(gm);
                }
                break;

            case WSSkillTargetType2.QI:
                foreach (GeneralManage gm in backList)
                {
                    resultList.Add(gm);
                }
                break;

            case WSSkillTargetType2.QIANG:
                foreach (GeneralManage gm in backList)
                {
                    resultList.Add(gm);
                }
                break;

            // FORCE_MAX picks the candidate with the highest current force. Ties keep the earlier
            // unit because the comparison is strict. With param4 > 0 the result widens to
            // candidates within param4 of it.
            case WSSkillTargetType2.FORCE_MAX:
                GeneralManage picked = null;
                foreach (GeneralManage gm in backList)
                {
                    // picked is shared with the following cases and is reset to null at the start
                    // of each one.
                    if (picked == null || gm.CurForce > picked.CurForce)
                    {
                        picked = gm;
                    }
                }
                if (picked != null)
                {
                    if (skillInfo._param4 <= 0)
                    {
                        resultList.Add(picked);
                    }
                    else
                    {
                        picked.ShowSkillCircle(skillInfo._param4, Color.blue);
                        CalculateSkillTargets(resultList, backList, picked.MyTransform.position, skillInfo._param4);
                    }
                }
                break;
            // INTELLECT_MAX works the same way using current intelligence.
            case WSSkillTargetType2.INTELLECT_MAX:
                picked = null;
                foreach (GeneralManage gm in backList)
                {
                    if (picked == null || gm.CurIntelligence > picked.CurIntelligence)
                    {
                        picked = gm;
                    }
                }
                if (picked != null)
                {
                    if (skillInfo._param4 <= 0)
                    {
                        resultList.Add(picked);
                    }
                    else
                    {
                        picked.ShowSkillCircle(skillInfo._param4, Color.blue);
                        CalculateSkillTargets(resultList, backList, picked.MyTransform.position, skillInfo._param4);
                    }
                }
                break;
            // TROOPS_MAX compares the troop value from each general's base info, not a current
            // battle value.
            case WSSkillTargetType2.TROOPS_MAX:
                picked = null;
                foreach (GeneralManage gm in backList)
                {
                    if (picked == null || gm.GeneralInfoBase._troops > picked.GeneralInfoBase._troops)
                    {
                        picked = gm;
                    }
                }
                if (picked != null)
                {
                    if (skillInfo._param4 <= 0)
                    {
                        resultList.Add(picked);
                    }
                    else
                    {
                        picked.ShowSkillCircle(skillInfo._param4, Color.blue);
                        CalculateSkillTargets(resultList, backList, picked.MyTransform.position, skillInfo._param4);
                    }
                }
                break;

            // FAR_SELF and FAR_ENEMY both pick the candidate farthest from the pressing general by
            // squared distance. Which side they draw from was already decided by the first pass.
            case WSSkillTargetType2.FAR_SELF:
                picked = null;
                foreach (GeneralManage gm in backList)
                {
                    if (picked == null || _curPressGeneral.SqrDistance(gm.MyTransform.position) >
                        _curPressGeneral.SqrDistance(picked.MyTransform.position))
                    {
                        picked = gm;
                    }
                }
                if (picked != null)
                {
                    if (skillInfo._param4 <= 0)
                    {
                        resultList.Add(picked);
                    }
                    else
                    {
                        picked.ShowSkillCircle(skillInfo._param4, Color.blue);
                        CalculateSkillTargets(resultList, backList, picked.MyTransform.position, skillInfo._param4);
                    }
                }
                break;

            case WSSkillTargetType2.FAR_ENEMY:
                picked = null;
                foreach (GeneralManage gm in backList)
                {
                    if (picked == null || _curPressGeneral.SqrDistance(gm.MyTransform.position) >
                        _curPressGeneral.SqrDistance(picked.MyTransform.position))
                    {
                        picked = gm;
                    }
                }
                if (picked != null)
                {
                    if (skillInfo._param4 <= 0)
                    {
                        resultList.Add(picked);
                    }
                    else
                    {
                        picked.ShowSkillCircle(skillInfo._param4, Color.blue);
                        CalculateSkillTargets(resultList, backList, picked.MyTransform.position, skillInfo._param4);
                    }
                }
                break;

            // CLOSE_SELF and CLOSE_ENEMY pick the nearest candidate. Example: squared distances 9
            // and 4 choose the unit at 4; an equal later value keeps the earlier unit.
            case WSSkillTargetType2.CLOSE_SELF:
                picked = null;
                foreach (GeneralManage gm in backList)
                {
                    if (picked == null || _curPressGeneral.SqrDistance(gm.MyTransform.position) <
                        _curPressGeneral.SqrDistance(picked.MyTransform.position))
                    {
                        picked = gm;
                    }
                }
                if (picked != null)
                {
                    if (skillInfo._param4 <= 0)
                    {
                        resultList.Add(picked);
                    }
                    else
                    {
                        picked.ShowSkillCircle(skillInfo._param4, Color.blue);
                        CalculateSkillTargets(resultList, backList, picked.MyTransform.position, skillInfo._param4);
                    }
                }
                break;

            case WSSkillTargetType2.CLOSE_ENEMY:
                picked = null;
                foreach (GeneralManage gm in backList)
                {
                    if (picked == null || _curPressGeneral.SqrDistance(gm.MyTransform.position) <
                        _curPressGeneral.SqrDistance(picked.MyTransform.position))
                    {
                        picked = gm;
                    }
                }
                if (picked != null)
                {
                    if (skillInfo._param4 <= 0)
                    {
                        resultList.Add(picked);
                    }
                    else
                    {
                        picked.ShowSkillCircle(skillInfo._param4, Color.blue);
                        CalculateSkillTargets(resultList, backList, picked.MyTransform.position, skillInfo._param4);
                    }
                }
                break;
        }


        return resultList;
    }

    /// <summary>
    /// Appends every list member whose squared distance from pos is within (radius + its own
    /// Radius) squared, so units are counted when their edge touches the circle. Example: radius 3
    /// and unit Radius 1 give a limit of 16; a unit 3.9 away (15.21) is included, and one 4.1 away
    /// (16.81) is not. The list is not cleared first.
    /// </summary>
    void CalculateSkillTargets(List<GeneralManage> resultList, List<GeneralManage> backList, Vector3 pos, float radius)
    {
        foreach (GeneralManage gm in backList)
        {
            if (gm.SqrDistance(pos) <= (radius + gm.Radius) * (radius + gm.Radius))
            {
                resultList.Add(gm);
            }
        }
    }

    /// <summary>
    /// HUD release handler. Range circles and head signs are cleared first in every case.
    /// </summary>
    private void PlayerSkillRelease(string str)
    {
        // This runs before the selection check, so a drag-out followed by release still removes
        // the marks.
        HideSkillCircle();

        if (_curPressGeneral == null)
        {
            return;
        }
        // Each press check is repeated because state can change while the button is held, for
        // example morale spent or a stun applied. The unit checked is the one from the release
        // tag.
        if (_resultType != BattleResultType.BATTLE_RESULT_RUN || isEnemyAllDie())
        {
            _curPressGeneral = null;
            return;
        }
        long id = long.Parse(str);
        GeneralManage gm = FindGeneralManage(id);
        if (gm == null || gm.Status == GeneralStatus.GENERAL_STATUS_DIE)
        {
            _curPressGeneral = null;
            return;
        }

        // Failing any check drops the selection without casting.
        if (gm.GetSkill(0)._morale > gm._morale)
        {
            _curPressGeneral = null;
            return;
        }

        if (gm.GetSilent())
        {
            WSMessageDlg.DoModal(Language.Get("武将被沉默"), true);
            _curPressGeneral = null;
            return;
        }

        if (gm.GetFreeze())
        {
            WSMessageDlg.DoModal(Language.Get("武将被眩晕"), true);
            _curPressGeneral = null;
            return;
        }

        // Cleared before PlaySkill so the per-frame marks stop even if the skill does not start.
        _curPressGeneral = null;
        // The request is sent only when the inherited PlaySkill reports the skill started. The
        // CMD_RELEASE_BUFF reply then queues buffs, or restores the caster on failure.
        if (PlaySkill(gm, 0))
        {
            UIGuideNoForceManage.DestroyInstance();
            SendReleaseSkill(gm.BattleUnitId);
            _uiBattleManage.PlayReleaseSkillEffect(str);
        }
    }

    /// <summary>
    /// Clears range circles and head signs on both sides. Head signs are hidden on every unit
    /// without checking whether one is shown.
    /// </summary>
    void HideSkillCircle()
    {
        foreach (GeneralManage gm in _selfManageList)
        {
            if (gm.IsSkillCircleShow())
            {
                gm.HideSkillCircle();
            }
            gm.HideHeadSign();
        }
        
        foreach (GeneralManage gm in _enemyManageList)
        {
            if (gm.IsSkillCircleShow())
            {
                gm.HideSkillCircle();
            }
            gm.HideHeadSign();
        }
    }

    /// <summary>
    /// Cancels the selection. The next release then only clears marks and returns.
    /// </summary>
    private void PlayerSkillDragOut()
    {
        _curPressGeneral = null;
    }

    /// <summary>
    /// Plays a skill chosen by the server or the opponent. Missing or dead units are skipped. Slot
    /// 0 is the default, used for PvP enemy skills.
    /// </summary>
    private void AIPlaySkill(long gid, int skillId = 0)
    {
        GeneralManage gm = FindGeneralManage(gid);
        if (gm == null || gm.Status == GeneralStatus.GENERAL_STATUS_DIE)
        {
            return;
        }
        
        // The result of PlaySkill is not used, and no request is sent, because the server started
        // this skill.
        PlaySkill(gm, skillId);
    }

    //播放技能之后的后续工作
    protected override void AfterPlaySkillFinish(long gId)
    {
        // Reports that the pause for this id has ended. Only an error reply to this request
        // resumes the battle locally; otherwise the pause ends when CMD_PAUSE_END arrives.
        SendPauseEnd(gId);
    }

    /// <summary>
    /// Sends only combo ids found among the player's own combo skills. Unknown ids are dropped. The
    /// reply unlocks the combo bar.
    /// </summary>
    private void PlayerReleaseCombo(int comboSkillId)
    {
        WSComboSkillInfo fightComboSkill = _battleInfo.FindSelfComboSkill(comboSkillId);
        if (fightComboSkill != null)
        {
            SendComboSkill(fightComboSkill._skillId);
        }
    }

    /// <summary>
    /// Does nothing unless the status is RUN, so pauses and end states stop the countdown, the
    /// reports and the target marks.
    /// </summary>
    protected override void UpdateGame()
    {
        if (_status != BattleStatus.BATTLE_STATUS_RUN)
        {
            return;
        }

        // The base update runs first, so the change report below sees this frame's statuses and
        // targets.
        base.UpdateGame();

        // Remaining time = limit minus real seconds since the battle began. Example: a 90 s limit
        // with 30.5 s elapsed shows 59.5. realtimeSinceStartup ignores Time.timeScale, so slow
        // motion does not stretch the countdown.
        _uiBattleManage.UpdateCountDown(_battleInfo._timeLimit - (Time.realtimeSinceStartup - _battleBeginTime));

        // At most one report per frame, and only after the previous report's reply has arrived.
        SendFightInfoChange();

        UpdateSkillTargets();
    }

    /// <summary>
    /// Shared callback for both dialogues; the current status tells which one ended. After the
    /// opening talk, the start banner plays as in OnBattleBeginEnd. In any other status nothing
    /// happens, for example after CMD_FIGHT_END has closed the talk and moved on.
    /// </summary>
    public void ShowTalkUIFinish()
    {
        if (_status == BattleStatus.BATTLE_STATUS_END_TALK)
        {
            SetStatus(BattleStatus.BATTLE_STATUS_END_RESULT);
        }
        else if (_status == BattleStatus.BATTLE_STATUS_BEGIN_TALK)
        {
            PlayAudio("/package_Sound_battle/M_War_Start");
            StartCoroutine(_uiBattleAnim.PlayFrameAnim(0.01f, Language.Get("全军出击"),
                        "/package_Effect_tongyongjineng/Prefabs/tongyongjineng",
                        OnBattleBegin));
        }
    }

    /// <summary>
    /// Compares each unit with the last state sent to the server (status in protocol form, plus
    /// target). Units with no saved state are skipped. The returned list is empty when nothing
    /// changed.
    /// </summary>
    private List<GeneralManage> NeedToNotifyServer()
    {
        List<GeneralManage> changedList = new List<GeneralManage>();
        GeneralLastState lastState = null;
        foreach (GeneralManage gm in _selfManageList)
        {
            lastState = FindLastState(gm.BattleUnitId);
            if (lastState != null)
            {
                // A change in target alone is enough to report, even when the status is the same.
                if (ConvertUnitStatus(gm.Status) != lastState._status ||
                    gm.TargetGeneral != lastState._target)
                {
                    changedList.Add(gm);
                }
            }
        }
        // Enemies are included only in PvE. In PvP their state comes from the opponent through
        // CMD_PVP_ENEMY_CHANGE.
        if (isPve(_battleInfo._type))
        {
            foreach (GeneralManage gm in _enemyManageList)
            {
                lastState = FindLastState(gm.BattleUnitId);
                if (lastState != null)
                {
                    if (ConvertUnitStatus(gm.Status) != lastState._status ||
                        gm.TargetGeneral != lastState._target)
                    {
                        changedList.Add(gm);
                    }
                }
            }
        }

        return changedList;
    }

    /// <summary>
    /// Sends one FightInfoChangeRequest with every changed unit, stamped with the game time tag.
    /// </summary>
    void SendFightInfoChange()
    {
        if (!_canSendInfoChange)
        {
            return;
        }

        // In boss battles only the group leader reports unit changes.
        if (_battleInfo._type == BattleType.PVE_BOSS)
        {
            PGGroup group = Game.getGame()._playerInfo._group;
            if (!group.isMeLeader())
            {
                return;
            }
        }

        // Nothing is sent and the flag stays set when no unit changed.
        List<GeneralManage> changedList = NeedToNotifyServer();
        if (changedList.Count > 0)
        {
            FightInfoChangeRequest req = new FightInfoChangeRequest();
            req.timestamp = Game.getGame().getTimeTag();
            foreach (GeneralManage gm in changedList)
            {
                FightInfo info = new FightInfo();
                info.officerId = gm.BattleUnitId;
                info.unitStatus = ConvertUnitStatus(gm.Status);

                Tag p = new Tag();
                // World x and z map to protocol x and y, and height is dropped. HandleEnemyChange
                // applies the reverse mapping and keeps the local height.
                p.x = gm.MyTransform.position.x;
                p.y = gm.MyTransform.position.z;
                info.position = p;

                Tag d = new Tag();
                // The forward vector goes through the inherited VectorFormat before only its x and
                // z are sent.
                Vector3 v = VectorFormat(gm.MyTransform.forward);
                d.x = v.x;
                d.y = v.z;
                info.direction = d;

                // A target id of 0 means no target. HandleEnemyChange treats ids that are not
                // positive as no target for move and wait.
                if (gm.TargetGeneral != null)
                {
                    info.targetOfficerId = gm.TargetGeneral.BattleUnitId;
                }
                else
                {
                    info.targetOfficerId = 0;
                }

                req.fightInfos.Add(info);
            }

            // Log only. FindGeneralManage is called with 0 when there is no target, and the name
            // then logs as "null".
            if (Global.LOG)
            {
                foreach (FightInfo sentInfo in req.fightInfos)
                {
                    GeneralManage unit = FindGeneralManage(sentInfo.officerId);

                    GeneralManage target = FindGeneralManage(sentInfo.targetOfficerId);
                    string targetName = "null";

                    if (target != null)
                    {
                        targetName = target.name;
                    }

                    WriteBattleLogLine("发送战斗单元状态改变----" + unit.name + "---status:" + sentInfo.unitStatus + "---target:" + targetName);
                }
            }

            Stream stream = new MemoryStream();
            Serializer.Serialize(stream, req);

            // The flag is cleared and the current states saved before sending, so the next frames
            // compare against what was just sent. The CMD_FIGHT_INFO_CHANGE reply sets the flag
            // again.
            _canSendInfoChange = false;
            SaveCurUnitListState();

            // Rewound after serializing so the send reads the message from the start. Every sender
            // below does the same.
            stream.Seek(0, SeekOrigin.Begin);
            // Each sender routes the same way: to the center server when the game says so,
            // otherwise to the normal connection.
            if (Game.getGame().IsSendCenterServer())
            {
                Game.getGame().SendCenterServer((int)CMD.CMD_FIGHT_INFO_CHANGE, stream);
            }
            else
            {
                Game.getGame().Send((int) CMD.CMD_FIGHT_INFO_CHANGE, stream);
            }
        }
    }

    /// <summary>
    /// Registers the message handler only while this component is enabled. OnDisable removes it, so
    /// a disabled or destroyed battle receives no messages.
    /// </summary>
    void OnEnable()
    {
        Game.getGame().AddReceiveDelegate(onReceiveEvent);
    }

    void OnDisable()
    {
        Game.getGame().RemoveReceiveDelegate(onReceiveEvent);
    }

    /// <summary>
    /// Asks the server to cast the unit's skill. The outcome comes back as CMD_RELEASE_BUFF.
    /// </summary>
    void SendReleaseSkill(long id)
    {
        ReleaseBuffRequest req = new ReleaseBuffRequest();
        req.officerId = id;
        Stream stream = new MemoryStream();
        Serializer.Serialize(stream, req);
        stream.Seek(0, SeekOrigin.Begin);
        if (Game.getGame().IsSendCenterServer())
        {
            Game.getGame().SendCenterServer((int)CMD.CMD_RELEASE_BUFF, stream);
        }
        else
        {
            Game.getGame().Send((int)CMD.CMD_RELEASE_BUFF, stream);
        }
    }

    /// <summary>
    /// The id is a unit id after a skill animation and a combo skill id after a combo. The log
    /// tells them apart only by whether a unit with that id exists.
    /// </summary>
    void SendPauseEnd(long officerId)
    {
        endPauseRequest request = new endPauseRequest();
        request.officerId = officerId;
        Stream stream = new MemoryStream();
        Serializer.Serialize(stream, request);
        stream.Seek(0, SeekOrigin.Begin);
        if (Game.getGame().IsSendCenterServer())
        {
            Game.getGame().SendCenterServer((int)CMD.CMD_END_PAUSE, stream);
        }
        else
        {
            Game.getGame().Send((int)CMD.CMD_END_PAUSE, stream);
        }

        GeneralManage gm = FindGeneralManage(officerId);
        if (gm != null)
        {
            WriteBattleLogLine("向服务器发送:技能播放结束     :" + gm.name);
        }
        else
        {
            WriteBattleLogLine("向服务器发送:合击技播放结束   skillId:" + officerId);
        }
    }

    /// <summary>
    /// Empty request. _autoFight and the toggle change only when the AUTO_FIGHT_BEGIN reply
    /// succeeds.
    /// </summary>
    public void SendAutoFightBegin()
    {
        AutoFightBeginRequest request = new AutoFightBeginRequest();
        Stream stream = new MemoryStream();
        Serializer.Serialize(stream, request);
        stream.Seek(0, SeekOrigin.Begin);
        if (Game.getGame().IsSendCenterServer())
        {
            Game.getGame().SendCenterServer((int)CMD.AUTO_FIGHT_BEGIN, stream);
        }
        else
        {
            Game.getGame().Send((int)CMD.AUTO_FIGHT_BEGIN, stream);
        }
    }

    /// <summary>
    /// Empty request. The AUTO_FIGHT_END reply clears _autoFight on success.
    /// </summary>
    public void SendAutoFightEnd()
    {
        AutoFightEndRequest request = new AutoFightEndRequest();
        Stream stream = new MemoryStream();
        Serializer.Serialize(stream, request);
        stream.Seek(0, SeekOrigin.Begin);
        if (Game.getGame().IsSendCenterServer())
        {
            Game.getGame().SendCenterServer((int)CMD.AUTO_FIGHT_END, stream);
        }
        else
        {
            Game.getGame().Send((int)CMD.AUTO_FIGHT_END, stream);
        }
    }

    /// <summary>
    /// Sends the combo skill's id. The RELEASE_COMBO_SKILL reply unlocks the combo bar and plays
    /// the combo on success.
    /// </summary>
    void SendComboSkill(int skillId)
    {
        ReleaseComboBuffRequest request = new ReleaseComboBuffRequest();
        request.comboSkillId = skillId;
        Stream stream = new MemoryStream();
        Serializer.Serialize(stream, request);
        stream.Seek(0, SeekOrigin.Begin);
        if (Game.getGame().IsSendCenterServer())
        {
            Game.getGame().SendCenterServer((int)CMD.RELEASE_COMBO_SKILL, stream);
        }
        else
        {
            Game.getGame().Send((int)CMD.RELEASE_COMBO_SKILL, stream);
        }
    }


    /// <summary>
    /// Dispatches every server message while enabled. Each case deserializes its own protobuf type
    /// from the raw bytes. Commands without a case are ignored.
    /// </summary>
    public void onReceiveEvent(int cmd, byte[] data)
    {
        // Any exception in a case, such as a failed lookup, is caught and logged. The rest of that
        // case is skipped, but later messages are still handled.
        try
        {
            GeneralManage gm;
            switch ((CMD) cmd)
            {
                // Boss loot roll: stores the countdown and replaces the roll list with fresh
                // entries that have empty selections. IsShowRoll and the roll panel read this list
                // later.
                case CMD.GROUP_BATTLE_ITEM_START:
                {
                    GroupBattleItemStartResponse resp =
                        Serializer.Deserialize<GroupBattleItemStartResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.GROUP_BATTLE_ITEM_START, resp);

                    PGGroup group = Game.getGame()._playerInfo._group;
                    group._groupBattleInfo._rollCountDown = resp.countDownTime;

                    group._groupBattleInfo._rollList.Clear();
                    foreach (var rollInfo in resp.rollInfos)
                    {
                        PGGroupRollInfo info = new PGGroupRollInfo();
                        info._id = rollInfo.id;
                        info._itemId = rollInfo.itemId;
                        info._itemCount = rollInfo.itemCount;
                        info._selectList.Clear();

                        group._groupBattleInfo._rollList.Add(info);
                    }

                }
                    break;
                // Give-up reply. Success jumps to END_ANI, where the end animation starts directly
                // because both sides still have survivors.
                case CMD.FIGHT_GIVE_UP:
                {
                    FightGiveUpResponse resp = Serializer.Deserialize<FightGiveUpResponse>(Game.BytesToStream(data));

                    Game.DebugPort(CMD.FIGHT_GIVE_UP, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        SetStatus(BattleStatus.BATTLE_STATUS_END_ANI);
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg, true);
                    }
                }
                    break;
                // Any reply re-enables reporting, accepted or not. Rejections are only logged.
                case CMD.CMD_FIGHT_INFO_CHANGE:
                {
                    FightInfoChangeResponse resp =
                        Serializer.Deserialize<FightInfoChangeResponse>(Game.BytesToStream(data));

                    Game.DebugPort(CMD.CMD_FIGHT_INFO_CHANGE, resp);
                    _canSendInfoChange = true;
                    if (resp.messageResponse.state != 0)
                    {
                        if (Global.LOG)
                        {
                            WriteBattleLogLine("战斗单元状态改变  返回错误：" + resp.messageResponse.msg);
                        }
                    }

                }
                    break;
                // Damage tick. Buffs are applied first, then damage stats and the log, then kills
                // with immediate death. isOver starts the ending slow motion.
                case CMD.CMD_BUFF_START:
                {
                    BuffStartResponse resp = Serializer.Deserialize<BuffStartResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.CMD_BUFF_START, resp);

                    foreach (FightBuffInfo info in resp.fightBuffInfos)
                    {
                        HandleBuff(info);
                    }

                    //这行log显示伤害和士气，放在HandleBuff后面，否则显示不精确
                    foreach (FightBuffInfo info in resp.fightBuffInfos)
                    {
                        GeneralManage targetGeneral = FindGeneralManage(info.targetOfficerId);
                        GeneralManage officerGeneral = FindGeneralManage(info.officerId);
                        if (targetGeneral == null || officerGeneral == null)
                        {
                            continue;
                        }



                        // Only negative values from own-side attackers count toward damage stats,
                        // recorded as positive amounts. Example: a physic value of -120 adds 120
                        // physical harm. hp, moreHp and zhanSha count as magic harm.
                        if (officerGeneral.IsMySide && info.buffValue < 0)
                        {
                            if (info.buffType == BuffType.physic)
                            {
                                BattleDataAnalysis.GetInstance().AddHarmPhysic(info.officerId, -info.buffValue);
                            }
                            else if (info.buffType == BuffType.hp || info.buffType == BuffType.moreHp ||
                                     info.buffType == BuffType.zhanSha)
                            {
                                BattleDataAnalysis.GetInstance().AddHarmMagic(info.officerId, -info.buffValue);
                            }
                        }
                        if (Global.LOG)
                        {
                            WSBuffInfo bufInfo = Game.getGame()._wsBuffInfoContainer.GetPrototype(info.buffId);
                            string skillName = "普攻";
                            if (bufInfo != null)
                            {
                                skillName = bufInfo._name;
                            }
                            string teamName = "敌方:";
                            if (officerGeneral.IsMySide)
                            {
                                teamName = "我方:";
                            }
                            WriteBattleLogLine(teamName + "\"" + officerGeneral.name.PadLeft(6, ' ') + "\" 使用 " + skillName.PadRight(10, ' ') + " 击中\"" + targetGeneral.name.PadLeft(6, ' ') + "\"值:" + info.buffValue.ToString().PadRight(10, ' ') + "受击方血:" + info.currentHp.ToString().PadLeft(8, ' ') + "/" + targetGeneral.MaxHP.ToString().PadRight(8, ' ') + " 攻击方士气:" + info.currentMorale.ToString().PadLeft(8, ' ') + "/" + officerGeneral._moraleMax.ToString().PadRight(8, ' ') + " 受击方士气:" + info.currentTargetMorale.ToString().PadLeft(8, ' ') + "/" + targetGeneral._moraleMax.ToString().PadRight(8, ' ') + " 触发特殊天赋id：" + info.specialTalentId.ToString().PadLeft(8, ' '));

                        }
                    }
                    // dieImmediate is true for ticks, so deaths happen now rather than waiting for
                    // a skill animation.
                    HandleKillinfos(resp.killInfos, resp.isOver, true);
                    if (resp.isOver)
                    {
                        HandleEndSlow(true, resp.killInfos, null);
                    }
                }

                    break;
                // Buff end for each listed buff.
                case CMD.CMD_BUFF_END:
                {
                    BuffEndResponse resp = Serializer.Deserialize<BuffEndResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.CMD_BUFF_END, resp);

                    foreach (FightBuffInfo info in resp.fightBuffInfos)
                    {
                        // A buff still queued in the caster's pending skill buffs (same buff id
                        // and target) was never applied. It is just removed from the queue, and no
                        // stats are reversed.
                        ReleaseBuffInfo queuedBuff = null;
                        UnitSkillBuffInfo unitBuffInfo = FindSkillBuffInfo(info.officerId);
                        if (unitBuffInfo != null)
                        {
                            foreach (ReleaseBuffInfo buff in unitBuffInfo._buffList)
                            {
                                if (buff.buffId == info.buffId && buff.officerId == info.targetOfficerId)
                                {
                                    queuedBuff = buff;
                                    break;
                                }
                            }
                        }

                        if (queuedBuff != null)
                        {
                            unitBuffInfo._buffList.Remove(queuedBuff);
                        }
                        else
                        {
                            // Otherwise the applied effect is reversed on the target. Example: a
                            // force buff of 20 ending takes CurForce from 120 to 100.
                            gm = FindGeneralManage(info.targetOfficerId);
                            if (gm != null)
                            {
                                gm.RemoveBuff(info.buffId);
                                switch (info.buffType)
                                {
                                    case BuffType.force:
                                        gm.CurForce -= (int) info.buffValue;
                                        break;
                                    case BuffType.intellect:
                                        gm.CurIntelligence -= (int) info.buffValue;
                                        break;
                                    case BuffType.giddiness:
                                        // Stun and silence end only when no other buff of that
                                        // type remains, so overlapping stuns keep the unit frozen
                                        // until the last one ends.
                                        if (!gm.ContainBuff(BuffType.giddiness))
                                        {
                                            gm.EndFreeze();
                                            _uiBattleManage.StopGeneralStatus(gm.BattleUnitId.ToString(),
                                                E_BattleGeneralsStatus.Vertigo);
                                        }
                                        break;
                                    case BuffType.silence:
                                        if (!gm.ContainBuff(BuffType.silence))
                                        {
                                            gm.EndSilent();
                                            _uiBattleManage.StopGeneralStatus(gm.BattleUnitId.ToString(),
                                                E_BattleGeneralsStatus.Silence);
                                        }
                                        break;
                                }
                                // Speed is taken from the server's value rather than recomputed.
                                gm.CurSpeed = info.currentSpeed;

                                WSBuffInfo bufferInfo = Game.getGame()._wsBuffInfoContainer.GetPrototype(info.buffId);
                                string buffName = info.buffType.ToString();
                                if (bufferInfo != null)
                                {
                                    buffName = bufferInfo._name;
                                }
                                WriteBattleLogLine(GetTeamNameLog(gm) + gm._name + "的BUFF " + buffName + " 结束");
                            }
                            else
                            {
                                Debuger.Log("null:::" + info.targetOfficerId);
                            }
                        }
                    }
                }
                    break;
                // Fight end. Mission progress is updated by type: explore wins, every fief rob,
                // and society stage wins. The result is then stored and the status moved on.
                case CMD.CMD_FIGHT_END:
                {
                    FightEndResponse resp = Serializer.Deserialize<FightEndResponse>(Game.BytesToStream(data));



                    // Fief rob counts whether won or lost. The other two count only wins.
                    if (_battleInfo._type == BattleType.PVP_EXPLORE && resp.isVictory)
                    {
                        Game.getGame()._playerInfo._activityInfo.UpdateMission(WSConditionType.Stage_Explore, _battleInfo._stageId);
                    }
                    else if (_battleInfo._type == BattleType.PVE_FIEF_ROB)
                    {
                        Game.getGame()._playerInfo._activityInfo.UpdateMission(WSConditionType.Fief_Rob, 0);
                    }
                    else if (_battleInfo._type == BattleType.PVE_SOCIETY_STAGE && resp.isVictory)
                    {
                        Game.getGame()._playerInfo._activityInfo.UpdateMission(WSConditionType.Society_Boss, 0);
                    }

                    // When the HUD animator exists, the result is recorded, the response is kept
                    // for ShowResult (and for the ladder screen in real-time PvP), and the battle
                    // moves on according to its current status.
                    if (_uiBattleAnim != null)
                    {
                        if (resp.isVictory)
                        {
                            _resultType = BattleResultType.BATTLE_RESULT_VICTORY;
                        }
                        else
                        {
                            _resultType = BattleResultType.BATTLE_RESULT_DEFEAT;
                        }
                        _fightEndResp = resp;
                        if (_battleInfo._type == BattleType.PVP_REAL_TIME)
                        {
                            Game.getGame()._playerInfo._skyLadderInfo._dropResp = resp;
                        }
                        // Talk open: close it and play the end. RUN: play the end. ERROR: go to
                        // the result. END_WAIT: start the end animation now. In a pause status
                        // only the result is stored; the pause handlers see it and go to END_ANI.
                        if (_status == BattleStatus.BATTLE_STATUS_BEGIN_TALK)
                        {
                            PGTalkManage.DestroyTalkUI();
                            SetStatus(BattleStatus.BATTLE_STATUS_END_ANI);
                        }
                        else if (_status == BattleStatus.BATTLE_STATUS_RUN)
                        {
                            SetStatus(BattleStatus.BATTLE_STATUS_END_ANI);
                        }
                        else if (_status == BattleStatus.BATTLE_STATUS_ERROR)
                        {
                            SetStatus(BattleStatus.BATTLE_STATUS_END_RESULT);
                        }
                        else if (_status == BattleStatus.BATTLE_STATUS_END_WAIT)
                        {
                            StartCoroutine(PlayBattleEndAni(0));
                        }
                    }
                    WriteBattleLogLine("战斗结束" + cmd);

                    // Completes the current tutorial step if it is one of the battle or stage
                    // guides.
                    PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;
                    if (guideManage.CheckCurGuide(WSGuideType.MISSION_BATTLE) ||
                        guideManage.CheckCurGuide(WSGuideType.STAGE_2) ||
                        guideManage.CheckCurGuide(WSGuideType.STAGE_3) ||
                        guideManage.CheckCurGuide(WSGuideType.STAGE_4))
                    {
                        guideManage.SendGuideFinish();
                        guideManage.FinishCurGuide();
                    }

                    // Fallback timer: FinishBattleAuto forces the result screen after 10 s.
                    StartCoroutine(FinishBattleAuto());
                }
                    break;
                // Early mine end, stored for the lose screen, which shows the winner's name.
                case CMD.MINE_FIGHT_END_EARLY:
                {
                    MineFightEndResponse resp = Serializer.Deserialize<MineFightEndResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.MINE_FIGHT_END_EARLY, resp);

                    PGWorldMine mine = Game.getGame()._playerInfo._societyInfo._worldMineInfo;
                    mine._robFightEndEarlyResp = resp;
                }
                    break;
                // Late boss kill notice, stored for the lose screen in boss battles.
                case CMD.GROUP_BATTLE_LATE_PUSH:
                {
                    GroupBattleLateResponse resp =
                        Serializer.Deserialize<GroupBattleLateResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.GROUP_BATTLE_LATE_PUSH, resp);
                    PGGroup group = Game.getGame()._playerInfo._group;
                    group._groupBattleInfo._battleLateResp = resp;
                }
                    break;

                // Only the player's own combo value updates the HUD bar. The opponent's value is
                // only logged.
                case CMD.COMBO_SKILL_VALUE:
                {
                    FightComboValueResponse resp =
                        Serializer.Deserialize<FightComboValueResponse>(Game.BytesToStream(data));
                    Debuger.Log("my combo:" + resp.fightOneselfComboValue + "       " + resp.fightTargetComboValue);
                    _uiBattleManage.UpdateComboMorale(resp.fightOneselfComboValue);
                }
                    break;
                    //以下为技能Start-----------》》》》》》》》》》》》》》》》》
                case CMD.CMD_RELEASE_BUFF:
                {
                    // Reply to a skill release.
                    ReleaseBuffResponse resp = Serializer.Deserialize<ReleaseBuffResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.CMD_RELEASE_BUFF, resp);

                    // Success queues the buffs under the caster, processes kills without immediate
                    // death, starts the ending slow motion when the fight is over, and begins the
                    // skill animation.
                    if (resp.messageResponse.state == 0)
                    {
                        UnitSkillBuffInfo skillBuff = AddSkillBuffInfo(resp.officerId, resp.releaseBuffInfos,
                            resp.targetOfficerIds);
                        HandleKillinfos(resp.killInfos, resp.isOver, false);
                        if (resp.isOver)
                        {
                            HandleEndSlow(false, resp.killInfos, skillBuff);
                        }

                        OnSkillAnimStart(resp.officerId);
                    }
                    else
                    {
                        // Failure shows the server message and restores the caster: not playing a
                        // skill, morale reset, battle resumed. Without this the caster would stay
                        // in the skill state it entered when PlaySkill started.
                        WSMessageDlg.DoModal(resp.messageResponse.msg, true);
                        GeneralManage caster = FindGeneralManage(resp.officerId);
                        if (caster != null)
                        {
                            //恢复成以前的状态
                            caster.SetIsPlayingSkill(false);
                            caster.ResetMorale();
                            TryResumeBattle(caster);
                        }

                        if (Global.LOG)
                        {
                            string teamName = string.Empty;
                            if (caster != null)
                            {
                                teamName = GetTeamNameLog(caster) + caster._name;
                            }
                            WriteBattleLogLine(teamName + " 技能释放失败 原因：" +
                                                       resp.messageResponse.msg + cmd);
                        }
                    }

                }
                    break;
                // Combo release reply.
                case CMD.RELEASE_COMBO_SKILL:
                {
                    ReleaseComboBuffResponse resp =
                        Serializer.Deserialize<ReleaseComboBuffResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.RELEASE_COMBO_SKILL, resp);

                    // The combo bar is unlocked before checking success, so a rejected combo can
                    // be tried again.
                    _uiBattleManage.UnLockCombo();
                    if (resp.messageResponse.state == 0)
                    {
                        WSComboSkillInfo skillInfo = _battleInfo.FindSelfComboSkill(resp.comboSkillId);

                        UnitSkillBuffInfo skillBuff = AddComboSkillBuffInfo(_battleInfo._selfRoleId, skillInfo._id,
                            resp.releaseBuffInfos, resp.targetOfficerIds);
                        HandleKillinfos(resp.killInfos, resp.isOver, false);
                        if (resp.isOver)
                        {
                            HandleEndSlow(false, resp.killInfos, skillBuff);
                        }
                        if (skillInfo != null)
                        {
                            ShowComboSkill(skillInfo, true);
                        }
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg, true);
                        if (Global.LOG)
                        {
                            WriteBattleLogLine(name + " 组合技能释放失败 原因：" + resp.messageResponse.msg + " " + cmd);
                        }
                    }
                }
                    break;
                // AI combo: chooses the player's or the enemy's combo table by role id and shows
                // the combo for the matching side.
                case CMD.AI_COMBO_SKILL:
                {
                    AIComboSkillResponse resp = Serializer.Deserialize<AIComboSkillResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.AI_COMBO_SKILL, resp);

                    WSComboSkillInfo skillInfo;
                    // Buffs are queued under the role id from the message, not under any unit id.
                    if (resp.roleId == _battleInfo._selfRoleId)
                    {
                        skillInfo = _battleInfo.FindSelfComboSkill(resp.comboSkillId);
                    }
                    else
                    {
                        skillInfo = _battleInfo.FindEnemyComboSkill(resp.comboSkillId);
                    }
                    UnitSkillBuffInfo skillBuff = AddComboSkillBuffInfo(resp.roleId, skillInfo._id,
                        resp.releaseBuffInfos, resp.targetOfficerIds);
                    HandleKillinfos(resp.killInfos, resp.isOver, false);
                    if (resp.isOver)
                    {
                        HandleEndSlow(false, resp.killInfos, skillBuff);
                    }

                    if (resp.roleId == _battleInfo._selfRoleId)
                    {
                        ShowComboSkill(skillInfo, true);
                    }
                    else
                    {
                        ShowComboSkill(skillInfo, false);
                    }
                }
                    break;
                // Reply to the pause-end request.
                case CMD.CMD_END_PAUSE:
                {
                    endPauseResponse resp = Serializer.Deserialize<endPauseResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.CMD_END_PAUSE, resp);

                    // Only an error reply acts. It leaves any pause state for RUN, or for END_ANI
                    // if a result arrived during the pause, so a rejected request does not leave
                    // the battle frozen.
                    if (resp.messageResponse.state != 0)
                    {
                        WriteBattleLogLine("请求暂停结束 返回Error:" + resp.messageResponse.msg);
                        if (_status == BattleStatus.BATTLE_STATUS_PAUSE_SKILL ||
                            _status == BattleStatus.BATTLE_STATUS_PAUSE_PK ||
                            _status == BattleStatus.BATTLE_STATUS_PAUSE_COMBO_SKILL)
                        {
                            if (_resultType == BattleResultType.BATTLE_RESULT_RUN)
                            {
                                SetStatus(BattleStatus.BATTLE_STATUS_RUN);
                            }
                            else
                            {
                                SetStatus(BattleStatus.BATTLE_STATUS_END_ANI);
                            }
                            WriteBattleLogLine("暂停结束 " + cmd + "时间：" + DateTime.Now.ToString("mmss"));
                        }
                    }
                }
                    break;
                // Server push ending a pause.
                case CMD.CMD_PAUSE_END:
                {
                    PauseEndResponse resp = Serializer.Deserialize<PauseEndResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.CMD_PAUSE_END, resp);

                    Debuger.Log("pause end--------" + Time.realtimeSinceStartup);
                    // Resumes to RUN, or to END_ANI when CMD_FIGHT_END arrived during the pause.
                    // Outside the pause states the push is only logged.
                    if (_status == BattleStatus.BATTLE_STATUS_PAUSE_SKILL ||
                        _status == BattleStatus.BATTLE_STATUS_PAUSE_PK ||
                        _status == BattleStatus.BATTLE_STATUS_PAUSE_COMBO_SKILL)
                    {
                        if (_resultType == BattleResultType.BATTLE_RESULT_RUN)
                        {
                            SetStatus(BattleStatus.BATTLE_STATUS_RUN);
                        }
                        else
                        {
                            SetStatus(BattleStatus.BATTLE_STATUS_END_ANI);
                        }
                        WriteBattleLogLine("暂停结束 " + cmd + "时间：" + DateTime.Now.ToString("mmss"));
                    }
                    else
                    {
                        Debuger.Log("play effect end--------" + Time.realtimeSinceStartup);
                        WriteBattleLogLine("暂停结束但是状态不对 当前客户端状态: " + _status);
                    }
                }
                    break;
                //特殊武将天赋效果
                case CMD.CMD_SPECIAL_EFFECT:
                {
                    // Special talent effect. The HP change is applied to the acting unit's current
                    // target, with a number, an impact effect for spear or cavalry units, and
                    // damage stats for own-side attackers. Kills follow with immediate death, and
                    // the camera shakes whatever happened.
                    FightSpecialEffectResponse resp =
                        Serializer.Deserialize<FightSpecialEffectResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.CMD_SPECIAL_EFFECT, resp);

                    foreach (FightEffectInfo info in resp.fightEffectInfo)
                    {
                        gm = FindGeneralManage(info.officerId);
                        if (gm != null)
                        {
                            gm.PlaySpecialEffect(info.effectType);

                            // The target's HP is set from its current HP plus the change. Example:
                            // 500 with a change of -60 becomes 440.
                            if (gm.TargetGeneral != null)
                            {
                                gm.TargetGeneral.SetHp(gm.TargetGeneral.CurHP + info.changeHp);
                                gm.TargetGeneral.PlayNumberEffect(BuffType.hp, (int) info.changeHp, string.Empty);
                                if (gm.ArmyType == ArmyType.ARMY_TYPE_QIANG)
                                {
                                    gm.TargetGeneral.PlayTheEffect("package_Effects_tuji/Prefab/qiangbingzhuangji",
                                        RoleNodeType.ROLE_NODE_BODY);
                                }
                                else if (gm.ArmyType == ArmyType.ARMY_TYPE_QI)
                                {
                                    gm.TargetGeneral.PlayTheEffect("package_Effects_tuji/Prefab/zhuangji",
                                        RoleNodeType.ROLE_NODE_BODY);
                                }

                                WriteBattleLogLine("特殊效果: " + gm.name + "    " + info.effectType + "   " +
                                                           gm.TargetGeneral.name);
                                // Only negative changes from own-side units are recorded, as
                                // positive harm.
                                if (gm.IsMySide && info.changeHp < 0)
                                {
                                    BattleDataAnalysis.GetInstance().AddHarmPhysic(info.officerId, -info.changeHp);
                                }
                            }
                        }
                    }

                    HandleKillinfos(resp.killInfos, resp.isOver, true);

                    if (resp.isOver)
                    {
                        HandleEndSlow(true, resp.killInfos, null);
                    }


                    // The shake runs even when no listed unit was found.
                    if (_cameraFinger != null)
                    {
                        _cameraFinger.ShakeCamera(1.0f, 0.25f, 0.01f);
                    }
                }
                    break;
                // AI skill. Only living units cast. Their buffs are queued with the skill id
                // before the skill plays, then kills and the ending are handled and the animation
                // starts.
                case CMD.CMD_AI_SKILL:
                {
                    AIActionResponse resp = Serializer.Deserialize<AIActionResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.CMD_AI_SKILL, resp);

                    gm = FindGeneralManage(resp.officerId);
                    // Dead or unknown units are only logged, so their buffs and kill info in this
                    // message are not applied.
                    if (gm != null && !gm.IsDie())
                    {
                        if (resp.skillId > 0)
                        {
                            WriteBattleLogLine("AI释放技能id:" + resp.skillId);
                        }
                        UnitSkillBuffInfo skillBuff = AddSkillBuffInfo(resp.officerId, resp.releaseBuffInfos,
                            resp.targetOfficerIds, resp.skillId);
                        AIPlaySkill(resp.officerId, resp.skillId);
                        HandleKillinfos(resp.killInfos, resp.isOver, false);
                        if (resp.isOver)
                        {
                            HandleEndSlow(false, resp.killInfos, skillBuff);
                        }
                        OnSkillAnimStart(resp.officerId, resp.skillId);
                    }
                    else
                    {
                        if (gm != null)
                        {
                            WriteBattleLogLine("AI 释放了技能 但是此刻已经死亡 :" + GetTeamNameLog(gm) + gm._name + " " + cmd);
                        }
                        else
                        {
                            WriteBattleLogLine("AI 释放了技能 但是此刻这个武将找不到 " + cmd);
                        }
                    }
                }
                    break;
                // PvP opponent status changes. HandleEnemyChange applies them directly.
                case CMD.CMD_PVP_ENEMY_CHANGE:
                {
                    PVPFightInfoReturnResponse resp =
                        Serializer.Deserialize<PVPFightInfoReturnResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.CMD_PVP_ENEMY_CHANGE, resp);
                    HandleEnemyChange(resp);
                }
                    break;
                // PvP opponent skill. Buffs are queued before AIPlaySkill checks whether the
                // caster is alive, and slot 0 is always used.
                case CMD.CMD_PVP_ENEMY_SKILL:
                {
                    PVPReleaseBuffReturnResponse resp =
                        Serializer.Deserialize<PVPReleaseBuffReturnResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.CMD_PVP_ENEMY_SKILL, resp);

                    UnitSkillBuffInfo skillBuff = AddSkillBuffInfo(resp.officerId, resp.releaseBuffInfos,
                        resp.targetOfficerIds);
                    AIPlaySkill(resp.officerId);
                    HandleKillinfos(resp.killInfos, resp.isOver, false);
                    if (resp.isOver)
                    {
                        HandleEndSlow(false, resp.killInfos, skillBuff);
                    }
                    OnSkillAnimStart(resp.officerId);
                }
                    break;
                // Opponent offline: enter ERROR (paused) and ask for confirmation. Confirming runs
                // the inherited exit callback.
                case CMD.CMD_PVP_OFFLINE:
                {
                    SetStatus(BattleStatus.BATTLE_STATUS_ERROR);
                    WSMessageBox.DoModal(PvpOfflineExitConfirm, 0, Language.Get("提示"),
                        Language.Get("对方已经掉线"), Language.Get("确定"), null, true);
                    WriteBattleLogLine("PVP战斗掉线" + cmd);
                }
                    break;
                // Auto fight begin reply. Only success sets the flag and the toggle; failure shows
                // the server message.
                case CMD.AUTO_FIGHT_BEGIN:
                {
                    AutoFightBeginResponse resp =
                        Serializer.Deserialize<AutoFightBeginResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.AUTO_FIGHT_BEGIN, resp);

                    if (resp.messageResponse.state == 0)
                    {
                        _autoFight = true;
                        _uiBattleManage.SetAutoFightState(_autoFight);

                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg, true);
                    }
                    WriteBattleLogLine("进入自动战斗" + cmd);
                }
                    break;
                // Auto fight end reply. Success clears the flag and the toggle.
                case CMD.AUTO_FIGHT_END:
                {
                    AutoFightEndResponse resp = Serializer.Deserialize<AutoFightEndResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.AUTO_FIGHT_END, resp);

                    if (resp.messageResponse.state == 0)
                    {
                        _autoFight = false;
                        _uiBattleManage.SetAutoFightState(_autoFight);
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg, true);
                    }
                    WriteBattleLogLine("退出自动战斗" + cmd);
                }
                    break;
                // Arena result, kept for the extra reward window. Mission progress is updated with
                // the current rank.
                case CMD.ARENA_BATTLE_RESULT:
                {
                    ArenaFightResponse resp = Serializer.Deserialize<ArenaFightResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.ARENA_BATTLE_RESULT, resp);

                    _arenaFightResp = resp;

                    Game.getGame()._playerInfo._activityInfo.UpdateMission(WSConditionType.Arena_Rank, resp.currentRank);
                    WriteBattleLogLine("竞技场战斗的结果推送" + cmd);
                }
                    break;
                // Ladder result, stored in player info. The ERROR state and the ladder result
                // screen read it.
                case CMD.SKY_LADDER_BATTLE_RESULT:
                {
                    SkyLadderBattleResultResponse resp = Serializer.Deserialize<SkyLadderBattleResultResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.SKY_LADDER_BATTLE_RESULT, resp);
                    Game.getGame()._playerInfo._skyLadderInfo._battleResp = resp;
                }
                    break;
                // Match cancel reply. Success shows a box whose confirmation leaves the battle.
                case CMD.PVP_CANCEL:
                {
                    FightPvpCancelResponse resp =
                        Serializer.Deserialize<FightPvpCancelResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.PVP_CANCEL, resp);

                    if (resp.messageResponse.state == 0)
                    {
                        WSMessageBox.DoModal(PvpCancelConfirm, 0, Language.Get("提示"), Language.Get("成功取消了本次匹配"),
                            Language.Get("关闭"), null, false);
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg, true);
                    }
                }
                    break;
                // Both PvP sides finished loading. The battle clock starts here, so the countdown
                // begins from now. Then RUN, and the ladder heartbeat stops.
                case CMD.PVP_FIGHT_ALL_LOAD_FINISH:
                {
                    Debuger.Log("PVP_All_Load_Finish");

                    // Must be set before RUN so the first UpdateGame computes the countdown from
                    // this moment.
                    _battleBeginTime = Time.realtimeSinceStartup;
                    SetStatus(BattleStatus.BATTLE_STATUS_RUN);
                    WriteBattleLogLine("PVP战斗双方都已加载完成的推送" + cmd);
                    GameDontDestroy.Instance.EndSkyLadderHeartBeat();
                }
                    break;
                // Own load finish reply. A failure shows the server message and leaves the battle
                // on confirm.
                case CMD.PVP_FIGHT_LOAD_FINISH:
                {
                    PVPLoadFinishResponse resp = Serializer.Deserialize<PVPLoadFinishResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.PVP_FIGHT_LOAD_FINISH, resp);
                    if (resp.messageResponse.state == 0)
                    {
                        WriteBattleLogLine("pvp战斗加载完成" + cmd);
                        Debuger.Log("Load finish response");
                    }
                    else
                    {
                        WSMessageBox.DoModal(PvpCancelConfirm, 0, Language.Get("提示"), resp.messageResponse.msg,
                            Language.Get("确定"), null, false);
                    }
                }
                    break;
                // PvP opponent combo, queued under the enemy role id and shown as an enemy combo.
                case CMD.PVP_OTHER_COMBO_SKILL:
                {
                    PVPReleaseComboBuffReturnResponse resp =
                        Serializer.Deserialize<PVPReleaseComboBuffReturnResponse>(Game.BytesToStream(data));
                    WSComboSkillInfo skillInfo = _battleInfo.FindEnemyComboSkill(resp.comboSkillId);
                    UnitSkillBuffInfo skillBuff = AddComboSkillBuffInfo(_battleInfo._enemyRoleId, skillInfo._id,
                        resp.releaseBuffInfos,
                        resp.targetOfficerIds);
                    HandleKillinfos(resp.killInfos, resp.isOver, false);
                    if (resp.isOver)
                    {
                        HandleEndSlow(false, resp.killInfos, skillBuff);
                    }
                    ShowComboSkill(skillInfo, false);
                }
                    break;
            }
        }
        catch (Exception ex)
        {
            WriteBattleLogLine("BattleManage Exception:" + ex);
            WriteBattleLogLine(ex.Message);
            WriteBattleLogLine(ex.Source);
        }
    }

    /// <summary>
    /// Both message boxes that use this leave the battle whichever button is pressed.
    /// </summary>
    private void PvpCancelConfirm(int userData, int btnIndex)
    {
        OnContinueCallback();
    }


    /// <summary>
    /// Kills each target found and skips unknown targets. dieImmediate is true for damage ticks and
    /// special effects, and false for skill and combo results. A kill list with isOver stops unit
    /// reports for the rest of the battle.
    /// </summary>
    void HandleKillinfos(List<killInfo> killInfoList, bool isOver, bool dieImmediate)
    {
        foreach (killInfo info in killInfoList)
        {
            GeneralManage target = FindGeneralManage(info.targetOfficerId);
            if (target == null)
            {
                continue;
            }
            // The killer's id is passed along with the target so the inherited GeneralDie knows
            // both units.
            GeneralDie(info.officerId, info.targetOfficerId, dieImmediate);
            if (Global.LOG)
            {
                string teamName = "敌方:";
                if (target._battleGeneralType == BattleGeneralType.BATTLE_GENERAL_SELF ||
                    target._battleGeneralType == BattleGeneralType.BATTLE_GENERAL_FRIEND)
                {
                    teamName = "我方:";
                }
                WriteBattleLogLine(teamName + target.name + "死亡");
            }
        }

        if (isOver)
        {
            _canSendInfoChange = false;
        }
    }

    /// <summary>
    /// Applies one buff tick to its target, then syncs the attacker's morale. Either unit may be
    /// missing; each part is skipped on its own.
    /// </summary>
    private void HandleBuff(FightBuffInfo buff)
    {
        GeneralManage gm = FindGeneralManage(buff.targetOfficerId);
        if (gm != null)
        {
            // Physical damage adds to LostHp and is queued as pending HP loss keyed by attacker.
            // If the attacker is not targeting this unit, the queued loss is released at once with
            // a 0 argument.
            if (buff.buffType == BuffType.physic)
            {
                gm.LostHp += buff.buffValue;

                gm.AddAttackDropHp(buff.officerId, (int) buff.buffValue, buff.specialTalentId);
                GeneralManage attacker = FindGeneralManage(buff.officerId);
                if (attacker != null && attacker.TargetGeneral != gm)
                {
                    gm.ReleaseAttackDropHp(buff.officerId, 0f);
                }
            }
            else if (buff.buffType == BuffType.hp)
            {
                // An hp buff changes HP here only when its prototype has a positive duration.
                // Example: CurHP 500 with a value of -30 becomes 470 and shows -30.
                WSBuffInfo bufferInfo = Game.getGame()._wsBuffInfoContainer.GetPrototype(buff.buffId);
                if (bufferInfo != null && bufferInfo._time > 0)
                {
                    int hpChange = (int) buff.buffValue;
                    gm.LostHp += buff.buffValue;
                    gm.PlayNumberEffect(buff.buffType, hpChange, string.Empty);
                    gm.SetHp(gm.CurHP + hpChange);
                }
            }

            // A talent effect plays on the talent's own target, which is looked up separately from
            // the buff target.
            if (buff.specialTalentId > 0)
            {
                GeneralManage talentTarget = FindGeneralManage(buff.talentTargetId);
                if (talentTarget != null)
                {
                    talentTarget.PlaySpecialEffect(buff.specialTalentId);
                }
            }

            // Speed and morale come straight from the server. Morale is set both locally and as
            // the server value, then pushed to the HUD entry tagged with the unit id.
            gm.CurSpeed = buff.currentSpeed;
            gm._isMoraleSync = true;
            gm.SetMorale(buff.currentTargetMorale);
            gm.SetMoraleServer(buff.currentTargetMorale);
            _uiBattleManage.UpdateGeneralMorale(gm.BattleUnitId.ToString(), gm._moraleValue);
        }

        // The attacker's morale is synced from currentMorale in the same way.
        gm = FindGeneralManage(buff.officerId);
        if (gm != null)
        {
            gm._isMoraleSync = true;
            gm.SetMorale(buff.currentMorale);
            gm.SetMoraleServer(buff.currentMorale);
            _uiBattleManage.UpdateGeneralMorale(gm.BattleUnitId.ToString(), gm._moraleValue);
        }
    }

    /// <summary>
    /// Applies opponent unit states in PvP. Unknown units are skipped.
    /// </summary>
    void HandleEnemyChange(PVPFightInfoReturnResponse resp)
    {
        GeneralManage gm;
        foreach (FightInfo info in resp.fightInfos)
        {
            gm = FindGeneralManage(info.officerId);
            if (gm == null)
            {
                continue;
            }
            switch (info.unitStatus)
            {
                // Attack: set the target and move the unit to the sent x and z, keeping its own
                // height, then force the attack status.
                case UnitStatus.attack:
                    GeneralStatus status = GeneralStatus.GENERAL_STATUS_ATTACK;
                    gm.TargetGeneral = FindGeneralManage(info.targetOfficerId);
                    gm.MyTransform.position = new Vector3(info.position.x, gm.MyTransform.position.y,
                        info.position.y);
                    gm.ForceStatus(status);
                    break;
                // Move: start navigation. The target is replaced only when a positive id is given,
                // and the position is not corrected.
                case UnitStatus.move:
                    status = GeneralStatus.GENERAL_STATUS_NAVIGATION;
                    if (info.targetOfficerId > 0)
                    {
                        gm.TargetGeneral = FindGeneralManage(info.targetOfficerId);
                    }

                    Vector3 dir = VectorFormat(gm.MyTransform.forward);
                    long timeDifferences = Math.Abs(Game.getGame().getTimeTag() - resp.timestamp);
                    float length = (timeDifferences)*
                                   gm.CurSpeed/1000;


                    Debuger.Log("move::" + timeDifferences + "    " + length + "     " + dir + "      " +
                                        Game.getGame().getTimeTag());

                    gm.ForceStatus(status);
                    break;
                // Wait: idle. The target is set, or cleared when the id is not positive, and the
                // unit is moved to the sent position.
                case UnitStatus.wait:
                    status = GeneralStatus.GENERAL_STATUS_IDLE;
                    if (info.targetOfficerId > 0)
                    {
                        gm.TargetGeneral = FindGeneralManage(info.targetOfficerId);
                    }
                    else
                    {
                        gm.TargetGeneral = null;
                    }
                    gm.MyTransform.position = new Vector3(info.position.x, gm.MyTransform.position.y,
                        info.position.y);
                    gm.ForceStatus(status);
                    break;
            }

            // Log only, and only when the target exists.
            GeneralManage target = FindGeneralManage(info.targetOfficerId);
            if (target != null)
            {
                WriteBattleLogLine("PVP中接收对方状态改变:" + gm.name + "   状态:" + info.unitStatus + "   目标:" + target.name);
            }
        }
    }

    /// <summary>
    /// Runs after the base end slow motion finishes and starts the end animation with no extra
    /// delay.
    /// </summary>
    protected override void PlayEndSlowFinish()
    {
        base.PlayEndSlowFinish();
        StartCoroutine(PlayBattleEndAni(0));
    }

    /// <summary>
    /// Started by CMD_FIGHT_END. After 10 s it forces END_RESULT unless the closing talk is open.
    /// Because SetStatus ignores a repeated status, an already shown result is not rebuilt.
    /// </summary>
    IEnumerator FinishBattleAuto()
    {
        yield return new WaitForSeconds(10f);
        if (_status != BattleStatus.BATTLE_STATUS_END_TALK)
        {
            SetStatus(BattleStatus.BATTLE_STATUS_END_RESULT);
        }
    }
}
