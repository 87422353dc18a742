using System;
using System.Collections;
using System.Collections.Generic;
using ixteTro;
using UnityEngine;

/// <summary>
/// What every fight shares: the status machine, both sides' generals built from the battle info,
/// the client-side fighting each frame (each general picks the nearest enemy it may see, walks to
/// it and attacks it in range), the skills and combos with the buffs the server queued for them,
/// deaths, pauses, the end slow-motion and the snapshot of unit states last sent to the server.
/// BattleManage adds the UI, the input and the server messages.
/// </summary>
public abstract class BattleManageBase : MonoBehaviour
{
    /// <summary>
    /// Starts at 1, so a new battle's status (0) differs from READY and Start can enter it.
    /// </summary>
    public enum BattleStatus
    {
        BATTLE_STATUS_READY = 1,
        BATTLE_STATUS_BEGIN_ANI,
        BATTLE_STATUS_BEGIN_TALK,
        BATTLE_STATUS_RUN,
        BATTLE_STATUS_PAUSE_SKILL,
        BATTLE_STATUS_PAUSE_COMBO_SKILL,
        BATTLE_STATUS_PAUSE_PK,
        BATTLE_STATUS_END,
        BATTLE_STATUS_END_ANI,
        BATTLE_STATUS_END_TALK,
        BATTLE_STATUS_END_WAIT,
        BATTLE_STATUS_END_RESULT,
        BATTLE_STATUS_ERROR
    }

    public enum BattleResultType
    {
        BATTLE_RESULT_RUN = 0,
        BATTLE_RESULT_VICTORY,
        BATTLE_RESULT_DEFEAT
    }

    public delegate void OnDelegateWithGeneralManage(GeneralManage gm);

    // Seconds a caster grows before its skill lands; a combo's show; the opening view.
    private const float SKILL_SCALE_TIME = 0.5f;
    private const float COMBO_TIME = 1.5f;
    private const float BEGIN_ANI_TIME = 1f;
    // The last kill plays at this time scale for this many real seconds.
    private const float END_SLOW_SCALE = 0.3f;
    private const float END_SLOW_TIME = 1.5f;
    // Formation grid in the field: cell size, and the distance of the front row from the middle.
    private const float CELL_SIZE = 4f;
    private const float FRONT_GAP = 10f;

    public UIBattleManage _uiBattleManage;
    public UIBattleAnim _uiBattleAnim;
    public CameraFinger _cameraFinger;
    public CameraFadeGray _cameraFadeGray;
    public bool _endCameraFadeGray = true;

    protected BattleStatus _status;
    protected BattleResultType _resultType = BattleResultType.BATTLE_RESULT_RUN;
    protected BattleInfo _battleInfo;
    protected float _battleBeginTime;
    protected List<GeneralManage> _selfManageList = new List<GeneralManage>();
    protected List<GeneralManage> _enemyManageList = new List<GeneralManage>();

    private static int _bloodProgressCount = 0;
    private Dictionary<long, GeneralLastState> _lastStateDict = new Dictionary<long, GeneralLastState>();
    // Buffs the server sent for a skill (by caster id) or a combo (by combo id), applied when it lands.
    private Dictionary<long, UnitSkillBuffInfo> _skillBuffDict = new Dictionary<long, UnitSkillBuffInfo>();
    // Casters whose skill animation is running.
    private List<long> _playingSkillList = new List<long>();
    private bool _endSlowStarted = false;

    protected abstract void InitUIBattleManage();

    /// <summary>
    /// Tells the server a skill (caster id) or combo (combo id) has been shown.
    /// </summary>
    protected abstract void AfterPlaySkillFinish(long gId);

    protected virtual void SetStatus(BattleStatus status)
    {
        _status = status;
    }

    void Start()
    {
        SetStatus(BattleStatus.BATTLE_STATUS_READY);
    }

    void Update()
    {
        UpdateGame();
    }

    /// <summary>
    /// Each HP bar made raises the next one's depth by one, so later bars draw on top.
    /// </summary>
    public static int GetBloodProgressCount()
    {
        return _bloodProgressCount++;
    }

    /// <summary>
    /// Builds both sides from the battle info, waits until every general has loaded its model,
    /// bars and soldiers, then sets up the HUD and plays the opening.
    /// </summary>
    protected IEnumerator Init()
    {
        _bloodProgressCount = 0;
        _selfManageList.Clear();
        _enemyManageList.Clear();
        GameObject ui3dParent = UIRootManage.Instance._3DNode;
        foreach (BattleUnitInfo unit in _battleInfo._selfUnitList)
        {
            GeneralManage gm = CreateGeneral(unit, ui3dParent);
            if (gm != null)
            {
                _selfManageList.Add(gm);
            }
        }
        foreach (BattleUnitInfo unit in _battleInfo._enemyUnitList)
        {
            GeneralManage gm = CreateGeneral(unit, ui3dParent);
            if (gm != null)
            {
                _enemyManageList.Add(gm);
            }
        }
        bool loading = true;
        while (loading)
        {
            yield return null;
            loading = false;
            foreach (GeneralManage gm in AllGenerals())
            {
                if (!gm._loadResFinish)
                {
                    loading = true;
                }
            }
        }
        foreach (GeneralManage gm in AllGenerals())
        {
            gm.SetAllArmyPos();
        }
        InitUIBattleManage();
        SaveCurUnitListState();
        SetStatus(BattleStatus.BATTLE_STATUS_BEGIN_ANI);
    }

    /// <summary>
    /// A unit stands on its formation cell, turned by its rotation: ours face +z behind the middle,
    /// the enemy's (rotated 180) face us, their grid mirrored. Null when its general is unknown.
    /// </summary>
    private GeneralManage CreateGeneral(BattleUnitInfo unit, GameObject ui3dParent)
    {
        WSGeneralBaseInfo baseInfo = Game.getGame().GetGeneralPrototype(unit._dataId);
        if (baseInfo == null)
        {
            WriteBattleLogLine("武将不存在 dataId:" + unit._dataId);
            return null;
        }
        float maxX = Game.getGame()._config._battleFormationMaxX;
        Quaternion rotation = Quaternion.Euler(0f, unit._rotate, 0f);
        Vector3 cell = Vector3.zero;
        if (unit._formation != null)
        {
            cell = new Vector3((unit._formation._x - (maxX - 1f) * 0.5f) * CELL_SIZE, 0f, -(FRONT_GAP + unit._formation._y * CELL_SIZE));
        }
        GameObject go = new GameObject(baseInfo._name);
        go.transform.parent = transform;
        go.transform.localPosition = rotation * cell;
        go.transform.localRotation = rotation;
        GeneralManage gm = go.AddComponent<GeneralManage>();
        gm.InitData(baseInfo, unit, ui3dParent);
        gm.SetShakeDel(OnShakeCamera);
        gm.InitResource();
        return gm;
    }

    private List<GeneralManage> AllGenerals()
    {
        List<GeneralManage> list = new List<GeneralManage>(_selfManageList);
        list.AddRange(_enemyManageList);
        return list;
    }

    public GeneralManage FindGeneralManage(long id)
    {
        foreach (GeneralManage gm in AllGenerals())
        {
            if (gm != null && gm.BattleUnitId == id)
            {
                return gm;
            }
        }
        return null;
    }

    protected bool isSelfAllDie()
    {
        return IsAllDie(_selfManageList);
    }

    protected bool isEnemyAllDie()
    {
        return IsAllDie(_enemyManageList);
    }

    private bool IsAllDie(List<GeneralManage> list)
    {
        foreach (GeneralManage gm in list)
        {
            if (gm != null && !gm.IsDie())
            {
                return false;
            }
        }
        return true;
    }

    protected bool isPve(BattleType type)
    {
        switch (type)
        {
            case BattleType.PVE_NORMAL:
            case BattleType.PVE_FIEF_NPC:
            case BattleType.PVE_FIEF_ROB:
            case BattleType.PVE_PROVING:
            case BattleType.PVE_SOCIETY_STAGE:
            case BattleType.PVE_BOSS:
                return true;
        }
        return false;
    }

    /// <summary>
    /// The camera shows the field for a moment, locked, before the fight starts.
    /// </summary>
    protected void PlayBattleBegin()
    {
        if (_cameraFinger != null)
        {
            _cameraFinger.LockMove();
        }
        StartCoroutine(PlayBattleBeginAni());
    }

    private IEnumerator PlayBattleBeginAni()
    {
        yield return new WaitForSeconds(BEGIN_ANI_TIME);
        OnBattleBeginEnd();
    }

    protected virtual void OnBattleBeginEnd()
    {
        if (_cameraFinger != null)
        {
            _cameraFinger.UnlockMove();
        }
    }

    /// <summary>
    /// The generals set off on their routes and the HUD comes in. A real-time fight runs only once
    /// the server says both clients have loaded (PVP_FIGHT_ALL_LOAD_FINISH).
    /// </summary>
    protected virtual void OnBattleBegin()
    {
        _battleBeginTime = Time.realtimeSinceStartup;
        foreach (GeneralManage gm in AllGenerals())
        {
            gm.OnBattleBegin();
        }
        _uiBattleManage.Appear();
        if (_battleInfo._type != BattleType.PVP_REAL_TIME)
        {
            SetStatus(BattleStatus.BATTLE_STATUS_RUN);
        }
    }

    /// <summary>
    /// One frame of the fight: each general outside a skill picks or keeps its target and walks
    /// or fights; a real enemy player's generals only do what the server pushes. Stunned generals
    /// stay paused.
    /// </summary>
    protected virtual void UpdateGame()
    {
        if (_status != BattleStatus.BATTLE_STATUS_RUN)
        {
            return;
        }
        float deltaTime = Time.deltaTime;
        UpdateSide(_selfManageList, _enemyManageList, deltaTime);
        UpdateSide(_enemyManageList, _selfManageList, deltaTime);
    }

    private void UpdateSide(List<GeneralManage> list, List<GeneralManage> opponents, float deltaTime)
    {
        foreach (GeneralManage gm in list)
        {
            if (gm == null || gm.IsDie())
            {
                continue;
            }
            if (gm.IsPause && !gm.GetFreeze() && _playingSkillList.Count == 0)
            {
                gm.CancelPauseAll();
            }
            if (gm._battleGeneralType != BattleGeneralType.BATTLE_GENERAL_ENEMY_REAL && !gm.IsPlayingSkill && !gm.GetFreeze())
            {
                UpdateTarget(gm, opponents);
            }
            gm.UpdateGame(deltaTime);
            if (gm.IsMySide)
            {
                _uiBattleManage.UpdateGeneralHP(gm.BattleUnitId.ToString(), gm.CurHP / gm.MaxHP);
            }
            else if (gm.IsBoss)
            {
                _uiBattleManage.UpdateBossHp(gm.CurHP / gm.MaxHP);
            }
        }
    }

    /// <summary>
    /// A dead target is dropped and the nearest enemy in sight taken instead; in attack range the
    /// general fights, otherwise it walks (to its target, or along its route).
    /// </summary>
    private void UpdateTarget(GeneralManage gm, List<GeneralManage> opponents)
    {
        GeneralManage target = gm.TargetGeneral;
        if (target == null || target.IsDie())
        {
            target = FindTarget(gm, opponents);
        }
        if (target != gm.TargetGeneral)
        {
            if (gm.TargetGeneral != null)
            {
                gm.TargetGeneral.MarkAttackDirectionAsDirty(gm.MyTransform);
            }
            gm.TargetGeneral = target;
        }
        if (target != null)
        {
            float range = gm.AttackRadius() + target.Radius;
            if (gm.SqrDistance(target.MyTransform.position) <= range * range)
            {
                gm.SetNextStatus(GeneralStatus.GENERAL_STATUS_ATTACK);
                return;
            }
        }
        gm.SetNextStatus(GeneralStatus.GENERAL_STATUS_NAVIGATION);
    }

    /// <summary>
    /// The nearest living enemy that is not lying in ambush. While a general is still on its
    /// planned route (inside its starting area) it only sees enemies within its search radius.
    /// </summary>
    private GeneralManage FindTarget(GeneralManage gm, List<GeneralManage> opponents)
    {
        bool onRoute = gm.IsInAutoRouting && gm.IsInBornRect();
        GeneralManage nearest = null;
        float nearestDistance = float.MaxValue;
        foreach (GeneralManage other in opponents)
        {
            if (other == null || other.IsDie() || other.getInvisible())
            {
                continue;
            }
            float distance = gm.SqrDistance(other.MyTransform.position);
            float sight = gm.CurNavMeshRadius + other.Radius;
            if (onRoute && distance > sight * sight)
            {
                continue;
            }
            if (distance < nearestDistance)
            {
                nearestDistance = distance;
                nearest = other;
            }
        }
        return nearest;
    }

    /// <summary>
    /// Pauses every living general but the one given (null: all) and those showing a skill.
    /// </summary>
    protected void PauseBattle(GeneralManage except)
    {
        foreach (GeneralManage gm in AllGenerals())
        {
            if (gm != null && gm != except && !gm.IsDie() && !gm.IsPlayingSkill)
            {
                gm.PauseAll();
            }
        }
    }

    /// <summary>
    /// The general given no longer shows a skill; once no skill is showing, the paused generals
    /// (not the stunned ones) move again. The status goes back to RUN when the server ends the
    /// pause.
    /// </summary>
    protected void TryResumeBattle(GeneralManage gm)
    {
        if (gm != null && !gm.IsPlayingSkill)
        {
            _playingSkillList.Remove(gm.BattleUnitId);
        }
        if (_playingSkillList.Count > 0)
        {
            return;
        }
        foreach (GeneralManage other in AllGenerals())
        {
            if (other != null && other.IsPause && !other.GetFreeze() && !other.IsDie())
            {
                other.CancelPauseAll();
            }
        }
    }

    /// <summary>
    /// Starts a general's skill here: it spends the skill's morale, the fight pauses around it and
    /// it grows and casts. False when it cannot cast now (dead, already casting, no such skill,
    /// fight not running).
    /// </summary>
    protected bool PlaySkill(GeneralManage gm, int skillId)
    {
        if (gm == null || gm.IsDie() || gm.IsPlayingSkill || _playingSkillList.Contains(gm.BattleUnitId))
        {
            return false;
        }
        if (_status != BattleStatus.BATTLE_STATUS_RUN && _status != BattleStatus.BATTLE_STATUS_PAUSE_SKILL
            && _status != BattleStatus.BATTLE_STATUS_PAUSE_COMBO_SKILL)
        {
            return false;
        }
        WSSkillInfo skillInfo = gm.GetSkill(skillId);
        if (skillInfo == null)
        {
            return false;
        }
        gm.SetMorale(Math.Max(0, gm._morale - skillInfo._morale));
        gm.SetIsPlayingSkill(true);
        _playingSkillList.Add(gm.BattleUnitId);
        SetStatus(BattleStatus.BATTLE_STATUS_PAUSE_SKILL);
        PauseBattle(gm);
        if (gm.IsMySide)
        {
            _uiBattleManage.UpdateGeneralMorale(gm.BattleUnitId.ToString(), gm._moraleValue);
        }
        WriteBattleLogLine(GetTeamNameLog(gm) + gm._name + " 释放技能 " + skillInfo._id);
        gm.PlaySkill(SKILL_SCALE_TIME, OnSkillFinish, skillId);
        return true;
    }

    /// <summary>
    /// The skill lands: its queued buffs apply (if the server has answered; if not, they apply
    /// when it does), the fight resumes and the server is told.
    /// </summary>
    private void OnSkillFinish(GeneralManage gm)
    {
        long id = gm.BattleUnitId;
        _playingSkillList.Remove(id);
        ApplySkillBuff(id);
        TryResumeBattle(gm);
        AfterPlaySkillFinish(id);
    }

    /// <summary>
    /// The server has confirmed a skill: our caster's icon starts its cooldown. If the skill's
    /// animation is no longer running (it ended before the answer, or could not play) its buffs
    /// apply now.
    /// </summary>
    protected void OnSkillAnimStart(long officerId, int skillId = 0)
    {
        GeneralManage gm = FindGeneralManage(officerId);
        if (gm != null && gm.IsMySide)
        {
            _uiBattleManage.ShowCd(gm.BattleUnitId.ToString());
        }
        if (!_playingSkillList.Contains(officerId))
        {
            ApplySkillBuff(officerId);
        }
        if (gm != null)
        {
            WriteBattleLogLine(GetTeamNameLog(gm) + gm._name + " 技能开始 " + skillId);
        }
    }

    protected UnitSkillBuffInfo AddSkillBuffInfo(long officerId, List<ReleaseBuffInfo> buffList, List<long> targetIds, int skillId = 0)
    {
        UnitSkillBuffInfo info = new UnitSkillBuffInfo();
        info._buffList.AddRange(buffList);
        _skillBuffDict[officerId] = info;
        WriteBattleLogLine("技能buff " + officerId + " 技能:" + skillId + " buff数:" + buffList.Count + " 目标数:" + targetIds.Count);
        return info;
    }

    /// <summary>
    /// A combo's buffs are kept under the combo's id, which also goes to the server when it ends.
    /// </summary>
    protected UnitSkillBuffInfo AddComboSkillBuffInfo(long roleId, int skillId, List<ReleaseBuffInfo> buffList, List<long> targetIds)
    {
        UnitSkillBuffInfo info = new UnitSkillBuffInfo();
        info._buffList.AddRange(buffList);
        _skillBuffDict[skillId] = info;
        WriteBattleLogLine("合击技buff 玩家:" + roleId + " 合击技:" + skillId + " buff数:" + buffList.Count + " 目标数:" + targetIds.Count);
        return info;
    }

    protected UnitSkillBuffInfo FindSkillBuffInfo(long id)
    {
        UnitSkillBuffInfo info;
        _skillBuffDict.TryGetValue(id, out info);
        return info;
    }

    /// <summary>
    /// Each queued buff plays on its living target with its table value; instant HP buffs change
    /// HP here. Generals killed by the skill then finish dying.
    /// </summary>
    private void ApplySkillBuff(long id)
    {
        UnitSkillBuffInfo info = FindSkillBuffInfo(id);
        if (info == null)
        {
            return;
        }
        _skillBuffDict.Remove(id);
        foreach (ReleaseBuffInfo buff in info._buffList)
        {
            GeneralManage target = FindGeneralManage(buff.officerId);
            WSBuffInfo buffInfo = Game.getGame()._wsBuffInfoContainer.GetPrototype(buff.buffId);
            if (target == null || buffInfo == null || target.IsDie())
            {
                continue;
            }
            target.PlayBuff(buffInfo._buffType, buffInfo._value, buff.buffId);
            if (buffInfo._time <= 0 && (buffInfo._buffType == BuffType.hp || buffInfo._buffType == BuffType.moreHp))
            {
                target.SetHp(target.CurHP + buffInfo._value);
            }
            if (target.IsMySide)
            {
                if (buffInfo._buffType == BuffType.giddiness && target.GetFreeze())
                {
                    _uiBattleManage.UpdateGeneralStatus(target.BattleUnitId.ToString(), E_BattleGeneralsStatus.Vertigo);
                }
                else if (buffInfo._buffType == BuffType.silence && target.GetSilent())
                {
                    _uiBattleManage.UpdateGeneralStatus(target.BattleUnitId.ToString(), E_BattleGeneralsStatus.Silence);
                }
            }
        }
        foreach (GeneralManage gm in AllGenerals())
        {
            if (gm != null && gm.IsDie())
            {
                gm.DieComplete();
            }
        }
    }

    /// <summary>
    /// A combo: the fight pauses, the side's generals that take part grow, its effect and sound
    /// play, then its buffs land and the server is told.
    /// </summary>
    protected void ShowComboSkill(WSComboSkillInfo skillInfo, bool isSelf)
    {
        if (skillInfo == null)
        {
            return;
        }
        SetStatus(BattleStatus.BATTLE_STATUS_PAUSE_COMBO_SKILL);
        PauseBattle(null);
        if (isSelf)
        {
            _uiBattleManage.UpdateComboMorale(0);
        }
        StartCoroutine(PlayComboSkill(skillInfo, isSelf ? _selfManageList : _enemyManageList));
    }

    private IEnumerator PlayComboSkill(WSComboSkillInfo skillInfo, List<GeneralManage> side)
    {
        Vector3 center = Vector3.zero;
        int count = 0;
        foreach (GeneralManage gm in side)
        {
            if (gm != null && !gm.IsDie() && skillInfo._generalIds != null && Array.IndexOf(skillInfo._generalIds, gm.GeneralInfoBase._id) >= 0)
            {
                gm.PlayComboPreAnim(SKILL_SCALE_TIME);
                center = center + gm.MyTransform.position;
                count++;
            }
        }
        PlayAudio(skillInfo._sound);
        PreLoadResources.ResObjectItem effect = PreLoadResources.Instance.GetObject(skillInfo.ModelPath());
        if (effect != null && count > 0)
        {
            effect._object.transform.position = center / count;
        }
        yield return new WaitForSeconds(COMBO_TIME);
        if (effect != null)
        {
            PreLoadResources.Instance.RemoveObject(effect._handle);
        }
        ApplySkillBuff(skillInfo._id);
        TryResumeBattle(null);
        AfterPlaySkillFinish(skillInfo._id);
    }

    /// <summary>
    /// A kill from the server. With dieImmediate the general falls at once; otherwise it falls
    /// when the skill that killed it lands (or after a while). Our HUD marks it dead and the kill
    /// notice names both.
    /// </summary>
    protected void GeneralDie(long officerId, long targetOfficerId, bool dieImmediate)
    {
        GeneralManage target = FindGeneralManage(targetOfficerId);
        if (target == null || target.IsDie())
        {
            return;
        }
        GeneralManage killer = FindGeneralManage(officerId);
        target.SetDie(dieImmediate);
        if (target.IsMySide)
        {
            string tag = target.BattleUnitId.ToString();
            _uiBattleManage.UpdateGeneralHP(tag, 0f);
            _uiBattleManage.UpdateGeneralStatus(tag, E_BattleGeneralsStatus.Death);
        }
        else if (target.IsBoss)
        {
            _uiBattleManage.UpdateBossHp(0f);
        }
        _uiBattleManage.ShowKillTips(ToUnitInfo(killer), ToUnitInfo(target));
    }

    private GeneralUnitInfo ToUnitInfo(GeneralManage gm)
    {
        if (gm == null)
        {
            return null;
        }
        GeneralUnitInfo info = new GeneralUnitInfo();
        info._icon = gm.GeneralInfoBase._icon;
        info._name = gm._name;
        info._qLevel = gm._rankLevel;
        info._isSelf = gm.IsMySide;
        return info;
    }

    /// <summary>
    /// When the server's kills have wiped out a side, the last moments play slowed down (after the
    /// killing skill lands, when it was a skill), then the end goes on. It runs once a battle.
    /// </summary>
    protected void HandleEndSlow(bool immediate, List<killInfo> killInfos, UnitSkillBuffInfo skillBuff)
    {
        if (_endSlowStarted || (!isSelfAllDie() && !isEnemyAllDie()))
        {
            return;
        }
        _endSlowStarted = true;
        WriteBattleLogLine("最后一击 击杀数:" + killInfos.Count);
        StartCoroutine(PlayEndSlow(immediate ? null : skillBuff));
    }

    private IEnumerator PlayEndSlow(UnitSkillBuffInfo skillBuff)
    {
        while (skillBuff != null && _skillBuffDict.ContainsValue(skillBuff))
        {
            yield return null;
        }
        Time.timeScale = END_SLOW_SCALE;
        float end = Time.realtimeSinceStartup + END_SLOW_TIME;
        while (Time.realtimeSinceStartup < end)
        {
            yield return null;
        }
        PlayEndSlowFinish();
    }

    protected virtual void PlayEndSlowFinish()
    {
        Time.timeScale = 1f;
    }

    /// <summary>
    /// Remembers every unit's status and target as just sent, for the next change check.
    /// </summary>
    protected void SaveCurUnitListState()
    {
        _lastStateDict.Clear();
        foreach (GeneralManage gm in AllGenerals())
        {
            GeneralLastState state = new GeneralLastState();
            state._status = ConvertUnitStatus(gm.Status);
            state._target = gm.TargetGeneral;
            _lastStateDict[gm.BattleUnitId] = state;
        }
    }

    protected GeneralLastState FindLastState(long id)
    {
        GeneralLastState state;
        _lastStateDict.TryGetValue(id, out state);
        return state;
    }

    /// <summary>
    /// The server knows three states: attacking, moving (ordered or on its route) and waiting
    /// (idle or dead).
    /// </summary>
    protected UnitStatus ConvertUnitStatus(GeneralStatus status)
    {
        switch (status)
        {
            case GeneralStatus.GENERAL_STATUS_ATTACK:
                return UnitStatus.attack;
            case GeneralStatus.GENERAL_STATUS_MOVE:
            case GeneralStatus.GENERAL_STATUS_NAVIGATION:
                return UnitStatus.move;
        }
        return UnitStatus.wait;
    }

    /// <summary>
    /// A direction on the ground for the server: height dropped, unit length, two decimals.
    /// </summary>
    protected Vector3 VectorFormat(Vector3 v)
    {
        Vector3 flat = new Vector3(v.x, 0f, v.z);
        if (flat.sqrMagnitude <= 0f)
        {
            return Vector3.zero;
        }
        flat = flat.normalized;
        return new Vector3((float)Math.Round(flat.x, 2), 0f, (float)Math.Round(flat.z, 2));
    }

    protected string GetTeamNameLog(GeneralManage gm)
    {
        return gm.IsMySide ? "我方:" : "敌方:";
    }

    /// <summary>
    /// The battle log, written only when Global.LOG is on.
    /// </summary>
    protected void WriteBattleLogLine(string line)
    {
        if (Global.LOG)
        {
            Debuger.Log("[battle " + Time.realtimeSinceStartup.ToString("F2") + "] " + line);
        }
    }

    protected void PlayAudio(string path)
    {
        if (string.IsNullOrEmpty(path))
        {
            return;
        }
        AudioClip clip = PGResouceManage.Instance.InstantiateRes(path, ".mp3", typeof(AudioClip), true) as AudioClip;
        if (clip != null)
        {
            SoundManage.PlaySound(clip);
            PGResouceManage.Instance.DestroyRes(clip, clip.length);
        }
    }

    protected void OnShakeCamera()
    {
        if (_cameraFinger != null)
        {
            _cameraFinger.ShakeCamera(1f, 0.25f, 0.01f);
        }
    }

    /// <summary>
    /// Leaves the battle for the town.
    /// </summary>
    protected void OnContinueCallback()
    {
        SetStatus(BattleStatus.BATTLE_STATUS_END);
    }

    /// <summary>
    /// The "opponent went offline" box was closed: with no result coming the battle is left; a
    /// result that has arrived shows as usual.
    /// </summary>
    protected void PvpOfflineExitConfirm(int userData, int btnIndex)
    {
        if (_status == BattleStatus.BATTLE_STATUS_ERROR && _resultType == BattleResultType.BATTLE_RESULT_RUN)
        {
            OnContinueCallback();
        }
    }
}
