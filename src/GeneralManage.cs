/*
 * Runs one commander unit on the battlefield: its data, model, soldiers, movement, status machine,
 * damage display and visual effects. InitData copies the server unit record and sets up movement,
 * skills, speed and attack slots. InitResource then loads the model, halos, HP bar and sounds, and
 * in some cases spawns the ArmyManage soldiers. OnBattleBegin records the spawn pose and builds
 * the waypoint route. After that, UpdateGame is ticked with a delta time and dispatches on the
 * current status. Status changes pass through StopStatus and then SetStatus, which pushes the new
 * status to every soldier. Damage is first stored per attacker and only applied to HP when an
 * attack animation event releases it, and HP in turn controls how many soldiers stay alive.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ixteTro;

/// <summary>
/// Call order matters: InitData fills _generalInfoBase, _armyInfo, _navigationType and
/// _myTransform, and LoadResource, OnBattleBegin and InitNavigationQueue all read these without
/// checking them first.
/// </summary>
public class GeneralManage : MonoBehaviour
{
	/// <summary>
	/// Together with the side, selects the soldier model path passed to _armyInfo.GetModelPath in
	/// LoadResource.
	/// </summary>
	public int _techLevel = 0;
	public string _name;
	public int _level;
	/// <summary>
	/// Set from the unit's quality level; chooses the HP bar background and the name suffix in
	/// InitTitleBar.
	/// </summary>
	public OfficerQualityLevel _rankLevel = OfficerQualityLevel.OFFICERQUALITYLEVEL_LV_0;
	
	//英雄唯一Id
	private long _battleUnitId;
	private Material _originalMat;
	public Material originalMat { get { return _originalMat; } }
	
	//血量，请只能通过函数接口进行更改
	private float _curHP;
	/// <summary>
	/// Divisor in UpdateProgressHP and AutoArmyDie, so it is expected to be above zero once
	/// InitData has run.
	/// </summary>
	private float _maxHP;
	public float LostHp;
	
	//士气
	public int _morale;
	public int _moraleMax;
	/// <summary>
	/// Last morale value received through InitData or SetMoraleServer; ResetMorale writes it back
	/// into _morale.
	/// </summary>
	public int _moralServer;
	public bool _isMoraleSync = false;

	//当前攻击力与智力挂钩技能伤害
	private int _curForce;
	private int _curIntelligence;
	
	//当前军队攻击距离
	private float _attackR;
	private bool _isSilent;
	private bool _isFreeze;
	/// <summary>
	/// Army prototype looked up by _armyType in InitData; supplies the soldier count, formation
	/// offsets, route lengths and the radius bonuses used by ResetRadius.
	/// </summary>
	private WSArmyInfo _armyInfo;
	/// <summary>
	/// Soldier count at full HP; AutoArmyDie scales it by the HP fraction.
	/// </summary>
	private int _armyCount;
	public BattleGeneralType _battleGeneralType = BattleGeneralType.BATTLE_GENERAL_SELF;
	private ArmyType _armyType;
	private Transform _myTransform;
	private Vector3 _bornForward;
	private Vector3 _bornPosition;
	private WSGeneralBaseInfo _generalInfoBase;
	private ActionMove _actionMove;
	/// <summary>
	/// Pending damage, one entry per attacker id, held until an attack animation event of that
	/// attacker releases it.
	/// </summary>
	private List<GeneralManage.AttackDropHp> _beAttackDropHpList = new List<GeneralManage.AttackDropHp>();
	public WSBossEffectInfo _bossEffectInfo;
	/// <summary>
	/// Overwritten from the base info in InitData; used as the search halo radius and as the
	/// target's own radius when attackers choose a standing point.
	/// </summary>
	private float _radius = 1.0f;
	/// <summary>
	/// Number of evenly spaced attack slots built by InitAttackDirection; overwritten in InitData.
	/// </summary>
	private int _attackDirectionCount = 8;
	/// <summary>
	/// Soldiers copy this value through the CurSpeed setter; Move runs only when it is above zero.
	/// </summary>
	private float _curSpeed = 6f;
	//导航半径
	private float _curNavMeshRadius = 1f;
	
	//状态
	private GeneralStatus _status = GeneralStatus.GENERAL_STATUS_IDLE;
	/// <summary>
	/// Status asked for while the unit is in MOVE; FinishStatus applies it once the move finishes.
	/// </summary>
	private GeneralStatus _nextStatus = GeneralStatus.GENERAL_STATUS_IDLE;
	private GeneralStatus _lastStatus = GeneralStatus.GENERAL_STATUS_IDLE;
	private AudioSource _audio;
	
	//部队
	private List<ArmyManage> _armyList = new List<ArmyManage>();
	/// <summary>
	/// Slots around this unit that attacking generals claim as standing points; see
	/// GetAttackDirection.
	/// </summary>
	private List<GeneralManage.AttackDirectionPos> _attackDirectionPosList = new List<GeneralManage.AttackDirectionPos>();
	/// <summary>
	/// Both the navigation goal and the attack target; read by UpdateNavigation,
	/// CalculateArmysAttackTarget, Attack and the animation event handlers.
	/// </summary>
	private GeneralManage _targetGeneral;
	private UIProgressHp _headTitleBar;
	/// <summary>
	/// The search, attack and skill circles and the general halo are four copies of the same halo
	/// prefab, made in LoadResource.
	/// </summary>
	private GeneralHalo _areaCircleSearch;
	private GeneralHalo _areaCircleAttack;
	private GeneralHalo _areaCircleSkill;
	private GeneralHalo _generalHalo;
	/// <summary>
	/// Side-marker effect, created inactive in LoadResource and toggled by ShowHeadSign and
	/// HideHeadSign.
	/// </summary>
	private GameObject _headSign;
	//是否在一条线上
	private bool _isInAutoRouting = true;
	//特殊技能和局内技能和boss技能列表
	public List<WSSkillInfo> _skillList = new List<WSSkillInfo>();
	/// <summary>
	/// A non-null value makes the unit a boss: its skills, skill sounds and skill animation names
	/// come from here, and its speed is forced to zero.
	/// </summary>
	private WSBossInfo _bossInfo;
	/// <summary>
	/// While true, SetMorale, Attack and BeAttack return early; PlaySkillCoroutine sets it back to
	/// false after the scale time.
	/// </summary>
	private bool _isPlayingSkill;
	//能力列表
	public List<int> _talentList = new List<int>();
	//buff列表
	private List<CurBuffInfo> _buffList = new List<CurBuffInfo>();
	//额外的特效
	private List<GameObject> _extraEffectList = new List<GameObject>();
	//运动路线
	private List<Vector3> _curMovePath = new List<Vector3>();
	//下一个运动目标
	private List<Vector3> _nextMovePath = new List<Vector3>();
	//战场导航路线list
	private List<Vector3> _navigationList = new List<Vector3>();
	//当前导航目标
	private Vector3 _curNavigationPos = Vector3.zero;
	/// <summary>
	/// With _lastNavigationPos, limits Navigation to resending the same target at most once per
	/// second.
	/// </summary>
	private float _lastNavTime = 0f;
	private Vector3 _lastNavigationPos = Vector3.zero;
	/// <summary>
	/// Limits CalculateArmysAttackTarget to once per second of real time.
	/// </summary>
	private float _lastAttackTime = 0f;
	/// <summary>
	/// Limits how often Attack can start a new attack clip; both this and _lastAttackTime start at
	/// InitData time, so nothing attacks in the first second after it.
	/// </summary>
	private float _lastGeneralAttackTime = 0f;
	//撤离线
	private ActionDrawLine _actionDrawLine;
	//运动状态，战略布置的方式
	private TeamType _navigationType;
	/// <summary>
	/// Route line object created by InitLine; DrawLine updates it, and DestroyNavLine or CleanLine
	/// destroy it and null this field.
	/// </summary>
	private DynamicLeader _dynamicLeader;
	/// <summary>
	/// Created in LoadResource only for the four charge-style team types. It is shown while moving
	/// or navigating and hidden when idle, attacking, using a skill or dying.
	/// </summary>
	private GameObject _effect_jiantou;
	/// <summary>
	/// Set by PauseAll and cleared by CancelPauseAll. Delayed attack effects and bullets check it
	/// and are dropped if the unit is paused when they would fire.
	/// </summary>
	private bool _isPause = false;

	private GameObject _ui3dParent;
	private bool _invisible;
	/// <summary>
	/// Despite the name, these four fields hold Material instances. _originalShader is the skin
	/// renderer's starting material, and ResetSkinShader puts it back.
	/// </summary>
	private Material _originalShader;
	/// <summary>
	/// Flash material used by ChangeSkinColor; it copies the main texture of the original material.
	/// </summary>
	private Material _colorShader;
	/// <summary>
	/// Material used by ChangeOutline and, briefly, by ChangeSkinColor.
	/// </summary>
	private Material _outlineShader;
	/// <summary>
	/// Material used for the see-through look in ShowGeneral while the unit is invisible.
	/// </summary>
	private Material _transparentShader;
	private SkinnedMeshRenderer _skinRender;
	
	/// <summary>
	/// Floating text object that PlayNumberEffect reuses for every damage and buff number.
	/// </summary>
	private UI_General_Head_Text _headText;
	//动画
	private Animation _animation;
	private Animator _animator;
	
	//铠甲
	private GameObject _generalModel;
	/// <summary>
	/// Per-clip event table fetched by model path; OnAniEvent reads it to find the events for a
	/// clip name and index.
	/// </summary>
	public PGAni _pgAni;

	/// <summary>
	/// Set to false when LoadResource starts and to true on each of its exits.
	/// </summary>
	public bool _loadResFinish = false;
	/// <summary>
	/// Once true, the pending death countdown and DieComplete no longer start the removal sequence
	/// a second time.
	/// </summary>
	public bool _completeDie = false;

	/// <summary>
	/// Invoked by SHAKE events in attack clips.
	/// </summary>
	private OnDelegateWithNoArgs _shakeDel;
	private AudioSource _audioSource;
	private Object _audioDie;
	private Object _audioRun;
	
	private float _actionSpeed = 1f;
	
    /// <summary>
    /// Filled by InitRoleNode with every node the model has; effects, bullets and the HP bar look
    /// nodes up by type here.
    /// </summary>
    public List<RoleNode> _roleNodeList  = new List<RoleNode>();
	/// <summary>
	/// Negative values are damage, because release adds the value to HP. Repeated hits from the
	/// same attacker add into one entry. For example, -30 and then -20 from attacker 5 leave one
	/// entry of -50 with the newer talent id. _time is set only when the entry is created.
	/// </summary>
	public void AddAttackDropHp(long attackerId, int dropHp, int talentId)
	{
		bool find = false;
		foreach (GeneralManage.AttackDropHp info in _beAttackDropHpList)
		{
			if (attackerId == info._attackerId)
			{
				find = true;
				info._dropHp += dropHp;
				info._talentId = talentId;
			}
		}
		if (!find)
		{
			GeneralManage.AttackDropHp entry = new GeneralManage.AttackDropHp();
			entry._attackerId = attackerId;
			entry._dropHp = dropHp;
			entry._time = Time.realtimeSinceStartup;
			entry._talentId = talentId;
			_beAttackDropHpList.Add(entry);
		}
	}
	/// <summary>
	/// Returns the first entry for the attacker, or null. Attack treats a non-null result as
	/// permission to start an attack clip.
	/// </summary>
	public GeneralManage.AttackDropHp GetAttackDropHp(long attackerId)
	{
		foreach (GeneralManage.AttackDropHp info in _beAttackDropHpList)
		{
			if (attackerId == info._attackerId)
			{
				return info;
			}
		}
		return null;
	}
	/// <summary>
	/// The entry leaves the list right away, even if it is shown after a delay. A hit from the same
	/// attacker arriving during the delay therefore starts a new entry and does not add to the one
	/// in flight.
	/// </summary>
	public void ReleaseAttackDropHp(long attackerId, float delay)
	{
		GeneralManage.AttackDropHp info = GetAttackDropHp(attackerId);
		if (info != null)
		{
			if (delay > 0f)
			{
				StartCoroutine(PlayAttackDropHp(info, delay));
			}
			else
			{
				PlayAttackDropHpBase(info);
			}
			_beAttackDropHpList.Remove(info);
		}
	}
	private IEnumerator PlayAttackDropHp(GeneralManage.AttackDropHp info, float delay)
	{
		yield return new WaitForSeconds(delay);
		PlayAttackDropHpBase(info);
	}
	/// <summary>
	/// A zero total shows an immunity number unless the talent's action type is HitOffset, and it
	/// leaves HP unchanged. Any other total is shown and added to HP through SetHp, which clamps
	/// it.
	/// </summary>
	private void PlayAttackDropHpBase(GeneralManage.AttackDropHp info)
	{
		if (info._dropHp == 0)
		{
			WSTalentActionType talentType = Game.getGame()._wsTalentInfoContainer.GetTalentType(info._talentId);
			if (talentType != WSTalentActionType.HitOffset)
			{
				PlayNumberEffect(ixteTro.BuffType.attackBuff, info._dropHp, string.Empty);
			}
		}
		else
		{
			PlayNumberEffect(ixteTro.BuffType.attackBuff, info._dropHp, string.Empty);
			SetHp(_curHP + info._dropHp);
		}
	}
	/// <summary>
	/// Used by StartDie to drain what HP is left. For example, 120 HP becomes a shown -120 and HP
	/// 0.
	/// </summary>
	private void PlayAttackDropHp(int dropHp)
	{
		PlayNumberEffect(ixteTro.BuffType.attackBuff, dropHp, string.Empty);
		SetHp(_curHP + dropHp);
	}
	private void UpdateAttackDropHp()
	{
	}
	/// <summary>
	/// With a positive delay the hit reaction runs from a coroutine, so it is lost if this object
	/// is destroyed or deactivated before the delay ends.
	/// </summary>
	public void PlayBeAttackDelay(string effectPath, float delay, string soundPath)
	{
		if (delay > 0f)
		{
			StartCoroutine(PlayBeAttack(effectPath, delay, soundPath));
		}
		else
		{
			BeAttack(effectPath, soundPath);
		}
	}
	private IEnumerator PlayBeAttack(string effectPath, float delay, string soundPath)
	{
		yield return new WaitForSeconds(delay);
		BeAttack(effectPath, soundPath);
	}
	public long BattleUnitId
	{
		get 
		{
			return _battleUnitId;
		}
	}
	/// <summary>
	/// True for the SELF and FRIEND types; every other BattleGeneralType counts as the other side.
	/// </summary>
	public bool IsMySide
	{
		get
		{
			if (_battleGeneralType == BattleGeneralType.BATTLE_GENERAL_SELF || _battleGeneralType == BattleGeneralType.BATTLE_GENERAL_FRIEND)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
	}
	//the size of collider
	public float Radius
	{
		get 
		{
			return _radius;
		}
	}
	//经过计算后的实际速度
	public float CurSpeed
	{
		get 
		{
			return _curSpeed;
		}
		// The setter also pushes the speed to every soldier already in _armyList. Soldiers spawned
		// later do not get it from here.
		set 
		{
			_curSpeed = value;
			foreach (var army in _armyList)
			{
				army.Speed = _curSpeed;
			}
		}
	}
	public float CurHP
	{
		get 
		{
			return _curHP;
		}
		// Unlike SetHp, this does not clamp the value, but it still updates the bar and runs
		// AutoArmyDie.
		set
		{
			_curHP = value;
			UpdateProgressHP();
		}
	}
	public float MaxHP
	{
		get 
		{
			return _maxHP;
		}
	}
	//当前士气
	public float _moraleValue
	{
		get
		{
			// Fraction used as the morale bar fill. For example, 30 of 60 gives 0.5. Because the
			// division is done in floats, a zero _moraleMax gives infinity or NaN instead of
			// throwing.
			return 1f * _morale / _moraleMax;
		}
	}
	//武力
	public int CurForce
	{
		get 
		{
			return _curForce;
		}
		set
		{
			_curForce = value;
		}
	}
	//智力
	public int CurIntelligence
	{
		get 
		{
			return _curIntelligence;
		}
		set
		{
			_curIntelligence = value;
		}
	}
	public float CurNavMeshRadius
	{
		get 
		{
			return _curNavMeshRadius;
		}
	}
	
	public float AttackRadius()
	{
		return _attackR;
	}
	public bool GetSilent()
	{
		return _isSilent;
	}
	public bool GetFreeze()
	{
		return _isFreeze;
	}
	public ArmyType ArmyType
	{
		get
		{
			return _armyType;
		}
	}
	public Transform MyTransform
	{
		get
		{
			return _myTransform;
		}
	}
	//初始朝向
	public Vector3 BornForward
	{
		get
		{
			return _bornForward;
		}
	}
	//出生地
	public Vector3 BornPosition
	{
		get
		{
			return _bornPosition;
		}
	}
	public WSGeneralBaseInfo GeneralInfoBase
	{
		get
		{
			return _generalInfoBase;
		}
	}
	//下一个状态
    public GeneralStatus NextStatus
	{
		get
		{
			return _nextStatus;
		}
		set
		{
            _nextStatus = value;
		}
	}	
	//当前状态
	public GeneralStatus Status
	{
		get
		{
			return _status;
		}
	}
	//上一个状态
	public GeneralStatus LastStatus
	{
		get
		{
			return _lastStatus;
		}
	}
	/// <summary>
	/// One unit inside the attack range. In UpdateNavigation, attackers aim for this distance plus
	/// the target's radius; an attack range of 5 and a target radius of 1 place them 5 units from
	/// the target's centre.
	/// </summary>
	public float _attackCircleRadius
	{
		get
		{
			return _attackR - 1f;
		}
	}
	public bool IsInAutoRouting
	{
		get
		{
			return _isInAutoRouting;
		}
	}
	public GeneralManage TargetGeneral
	{
		get 
		{
			return _targetGeneral;
		}
		set
		{
			_targetGeneral = value;
		}
	}
	public bool IsBoss
	{
		get
		{
			if (_bossInfo != null)
			{
				return true;
			}
			return false;
		}
	}
	/// <summary>
	/// An id above zero searches by id and gives null if nothing matches. An id of zero or less
	/// gives the first skill, which for a non-boss is its only active skill. An empty list gives
	/// null.
	/// </summary>
	public WSSkillInfo GetSkill(int skillId = 0)
	{
		if (skillId > 0)
		{
			foreach (var info in _skillList)
			{
				if (info._id == skillId)
				{
					return info;
				}
			}
		}
		else if (_skillList.Count > 0)
		{
			return _skillList[0];
		}
		return null;
	}
	/// <summary>
	/// Bosses use the animation name configured for the skill. Anything else, or a boss skill id
	/// that does not match, falls back to the "skill" state.
	/// </summary>
	public string GetSkillAnimName(int skillId)
	{
		if (_bossInfo != null)
		{
			foreach (WSBossSkillInfo info in _bossInfo._skillInfoList)
			{
				if (info._skillId == skillId)
				{
					return info._animName;
				}
			}
		}
		return "skill";
	}
	/// <summary>
	/// Keeps a loaded skill sound together with the path it came from, so boss skills can find
	/// their sound by path.
	/// </summary>
	public class AudioSkillInfo
	{
		public Object _audioSkill;
		public string _path;
	}
	private List<AudioSkillInfo> _audioSkillList = new List<AudioSkillInfo>();
	/// <summary>
	/// For a boss, a matching skill id gives the clip loaded from that skill's sound path.
	/// Otherwise the first loaded clip is used, which for a non-boss is its single skill sound.
	/// Null if nothing was loaded.
	/// </summary>
	public Object GetAudioSkill(int skillId)
	{
		if (_bossInfo != null)
		{
			foreach (WSBossSkillInfo info in _bossInfo._skillInfoList)
			{
				if (info._skillId == skillId)
				{
					return GetAudioSkill(info._sound);
				}
			}
		}
		if (_audioSkillList.Count > 0)
		{
			return _audioSkillList[0]._audioSkill;
		}
		return null;
	}
	public Object GetAudioSkill(string path)
	{
		foreach (var audioSkillInfo in _audioSkillList)
		{
			if (audioSkillInfo._path.Equals(path))
			{
				return audioSkillInfo._audioSkill;
			}
		}
		return null;
	}
	public bool IsPlayingSkill
	{
		get
		{
			return _isPlayingSkill;
		}
	}
	public void SetIsPlayingSkill(bool value)
	{
		_isPlayingSkill = value;
	}
	public bool IsPause
	{
		get
		{
			return _isPause;
		}
	}
	public List<Vector3> CurMovePath
	{
		get
		{
			return _curMovePath;
		}
	}
	
	public TeamType NavigationType
	{
		get 
		{
			return _navigationType;
		}
	}
	/// <summary>
	/// Shows or hides the charge-style effect; does nothing for team types that never created one.
	/// </summary>
	void SetEffectJiantou(bool show)
	{
		if (_effect_jiantou != null)
		{
			NGUITools.SetActive(_effect_jiantou,show);
		}
	}
	
	public bool getInvisible()
	{
		return _invisible; 
	}
	
	/// <summary>
	/// Has to run before InitResource and OnBattleBegin. It copies the unit record, builds the
	/// skill list, and creates or reuses a CharacterController and an ActionMove. It then sets
	/// speed, attack slots and radii. _skillList is cleared first, but talents are appended to
	/// _talentList.
	/// </summary>
	public void InitData(WSGeneralBaseInfo generalInfoBase, BattleUnitInfo unit, GameObject ui3dParent)
	{
		_generalInfoBase = generalInfoBase;
		_name = _generalInfoBase._name;
		_level = unit._level;
		_ui3dParent = ui3dParent;
		_battleGeneralType = unit._gType;
		_rankLevel = unit._qLevel;
		_battleUnitId = unit._gGeneralId;
		_curForce = unit._force;
		_curIntelligence = unit._intellect;
		_maxHP = unit._hpTotal;
		_curHP = unit._hpCurrent;
		_morale = unit._morale;
		_moralServer = unit._morale;
		_moraleMax = unit._moraleMax;
		_techLevel = unit._techLevel;
		_invisible = unit._invisible;
		_armyType = generalInfoBase._armyType;
		_radius = generalInfoBase._radius;
		_attackDirectionCount = generalInfoBase._attackDirectionCount;
		_navigationType = unit._rushType;
		_isInAutoRouting = true;
		_myTransform = gameObject.transform;
		_bossInfo = unit._bossInfo;
		_skillList.Clear();
		WSSkillInfo skillInfo = null;
		if (_bossInfo == null)
		{
			// Non-boss units get one active skill, chosen by the base skill id and the unit's
			// quality level. Bosses get every configured boss skill that has a prototype, and ids
			// without one are skipped.
			skillInfo = Game.getGame()._wsSkillInfoContainer.GetPrototype(_generalInfoBase._activeSkill, unit._qLevel);
			if (skillInfo != null)
			{
				_skillList.Add(skillInfo);
			}
		}
		else
		{
			foreach (var info in _bossInfo._skillInfoList)
			{
				skillInfo = Game.getGame()._wsSkillInfoContainer.GetPrototype(info._skillId);
				if (skillInfo != null)
				{
					_skillList.Add(skillInfo);
				}
			}
		}
		for (int i = 0; i < _generalInfoBase._unActiveSkillList.Count; ++i)
		{
			int talentId = _generalInfoBase._unActiveSkillList[i];
			_talentList.Add(talentId);
		}
		// All three throttle timestamps start now, which delays the first navigation resend,
		// soldier targeting and attack by one second.
		_lastNavTime = Time.realtimeSinceStartup;
		_lastAttackTime = Time.realtimeSinceStartup;
		_lastGeneralAttackTime = Time.realtimeSinceStartup;
		if (_generalInfoBase._isNpc)
		{
			// The cast relies on _isNpc being true only for WSGeneralNpcInfo instances. Only NPC
			// bosses get a boss effect prototype.
			WSGeneralNpcInfo npcInfo = (WSGeneralNpcInfo)_generalInfoBase;
			if (npcInfo._isBoss)
			{
				_bossEffectInfo = Game.getGame()._wsBossEffectContainer.GetPrototype(npcInfo._bossEffectId);
			}
		}
		// A newly added controller is a capsule sized from the radius: height is twice the radius
		// and the centre is raised by one radius, so the capsule bottom sits at the pivot. A
		// radius of 1.5 gives height 3 and centre y 1.5. An existing controller keeps its own
		// size.
		CharacterController cd = gameObject.GetComponent<CharacterController>();
		if (cd == null)
		{
			cd = gameObject.AddComponent<CharacterController>();
			cd.radius = _generalInfoBase._radius;
			cd.height = _generalInfoBase._radius * 2f;
			cd.center = new Vector3(0f, _generalInfoBase._radius, 0f);
		}
		_actionMove = gameObject.GetComponent<ActionMove>();
		if (_actionMove == null)
		{
			_actionMove = gameObject.AddComponent<ActionMove>();
		}
		_actionMove.Init(_myTransform, cd);
		_armyInfo = Game.getGame()._wsArmyInfoContainer.GetPrototype(_armyType);
		_armyCount = _armyInfo._teamNum;
		// Goes through the property so soldiers would get the speed too. Bosses are then set to 0,
		// so Move only plays idle for them.
		CurSpeed = unit._speed;
		if (_bossInfo != null)
		{
			CurSpeed = 0f;
		}
		// ResetRadius comes last because it reads _armyInfo, which was set just above.
		InitAttackDirection();
		ResetRadius();
	}
	public void SetShakeDel(OnDelegateWithNoArgs shakeDel)
	{
		_shakeDel = shakeDel;
	}
	/// <summary>
	/// The naturalArray team type uses the base attack and nav-mesh radii. Every other team type
	/// adds the army prototype's advance bonuses; for example, a base attack radius of 6 plus a
	/// bonus of 2 gives 8.
	/// </summary>
	private void ResetRadius()
	{
		if (_navigationType == TeamType.naturalArray)
		{
			_attackR = _generalInfoBase._attackRadius;
			_curNavMeshRadius = _generalInfoBase._navMeshRadius;
		}
		else
		{
			_attackR = _generalInfoBase._attackRadius + _armyInfo._attackRadiusAdvanceAdd;
			_curNavMeshRadius = _generalInfoBase._navMeshRadius + _armyInfo._searchRadiusAdvanceAdd;
		}
	}
	/// <summary>
	/// Runs LoadResource as a coroutine; poll _loadResFinish to know when it is done.
	/// </summary>
	public void InitResource()
	{
		StartCoroutine(LoadResource());
	}
	
	/// <summary>
	/// Most steps here are synchronous; the only yields are the skill sound loads. After the
	/// sounds, it returns early without spawning soldiers at any quality other than high, in
	/// explore PvP and boss PvE battles, for boss effects without an army, and when there is no
	/// army prototype.
	/// </summary>
	IEnumerator LoadResource()
	{
		_loadResFinish = false;
		PreLoadResources.ResObjectItem resObj = null;
		string strPath = string.Empty;
		
		//范围圈
		GameObject areaCircle = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_Share_2/GeneralHalo/GeneralHalo", ".prefab", typeof(GameObject), true);
		_areaCircleSearch = areaCircle.GetComponent<GeneralHalo>();
		_areaCircleSearch.transform.parent = gameObject.transform;
		_areaCircleSearch.transform.localPosition = Vector3.zero;
		_areaCircleSearch.transform.localScale = Vector3.one;
		areaCircle = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_Share_2/GeneralHalo/GeneralHalo", ".prefab", typeof(GameObject), true);
		_areaCircleAttack = areaCircle.GetComponent<GeneralHalo>();
		_areaCircleAttack.transform.parent = gameObject.transform;
		_areaCircleAttack.transform.localPosition = Vector3.zero;
		_areaCircleAttack.transform.localScale = Vector3.one;
		areaCircle = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_Share_2/GeneralHalo/GeneralHalo", ".prefab", typeof(GameObject), true);
		_areaCircleSkill = areaCircle.GetComponent<GeneralHalo>();
		_areaCircleSkill.transform.parent = gameObject.transform;
		_areaCircleSkill.transform.localPosition = Vector3.zero;
		_areaCircleSkill.transform.localScale = Vector3.one;
		_areaCircleSkill.Enabled(false);
		
		areaCircle = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_Share_2/GeneralHalo/GeneralHalo", ".prefab", typeof(GameObject), true);
		_generalHalo = areaCircle.GetComponent<GeneralHalo>();
		_generalHalo.transform.parent = gameObject.transform;
		_generalHalo.transform.localPosition = Vector3.zero;
		// A boss effect with a halo uses its own colour. Otherwise only SELF gets green, and
		// friends and enemies both get the red halo.
		if (_bossEffectInfo != null && _bossEffectInfo.HasHalo)
		{
			_generalHalo.Init(5f, _bossEffectInfo.HaloColor, true);
		}
		else if (_battleGeneralType == BattleGeneralType.BATTLE_GENERAL_SELF)
		{
			_generalHalo.Init(5f, new Color(0f, 1f, 0f, 0.19607843f), false);
		}
		else
		{
			_generalHalo.Init(5f, new Color(1f, 0f, 0f, 0.19607843f), false);
		}

		// Same side test as IsMySide: SELF and FRIEND get one marker prefab and everyone else gets
		// the other.
		if (_battleGeneralType == BattleGeneralType.BATTLE_GENERAL_SELF || _battleGeneralType == BattleGeneralType.BATTLE_GENERAL_FRIEND)
		{
			resObj = PreLoadResources.Instance.GetObject("/package_Effect_youjuntishi/Prefab/youjuntishi");
		}
		else
		{
			resObj = PreLoadResources.Instance.GetObject("/package_Effect_youjuntishi/Prefab/dijuntishi");
		}
		_headSign = resObj._object;
		_headSign.transform.parent = gameObject.transform;
		_headSign.transform.localPosition = Vector3.zero;
		_headSign.SetActive(false);
		
		// Only these four team types get the charge effect, with one prefab for ARMY_TYPE_QI and
		// another for every other army type.
		if (_navigationType == TeamType.frontAttack || _navigationType == TeamType.leftAttack || _navigationType == TeamType.rightAttack || _navigationType == TeamType.advancedPike)
		{
			if (_armyType == ArmyType.ARMY_TYPE_QI)
			{
				resObj = PreLoadResources.Instance.GetObject("package_Effects_tuji/Prefab/tuji");
			}
			else
			{
				resObj = PreLoadResources.Instance.GetObject("package_Effects_tuji/Prefab/qiangbingtuji");
			}
			_effect_jiantou = resObj._object;
			_effect_jiantou.transform.parent = gameObject.transform;
			_effect_jiantou.transform.localPosition = Vector3.zero;
			_effect_jiantou.transform.localRotation = Quaternion.Euler(Vector3.zero);
		}
		
		strPath = GeneralInfoBase.ModelPath();
		resObj = PreLoadResources.Instance.GetObject(strPath);
		_pgAni = PGAniTool.Instance.GetPGAni(strPath);
		GameObject realPlayer = resObj._object;
		_generalModel = realPlayer;
		// Subscribes OnAniEvent to the model's animation event proxy, so clip events drive damage
		// release, hit effects, bullets and camera shake.
		WiAniEventProxy aniSc = _generalModel.GetComponentInChildren<WiAniEventProxy>();
		aniSc.EvtHandle += new WiAniEventProxy.HandleAniEvent(OnAniEvent);
		realPlayer.transform.parent = gameObject.transform;
		realPlayer.transform.localPosition = Vector3.zero;
		realPlayer.transform.localRotation = Quaternion.identity;
		realPlayer.transform.localScale = Vector3.one;
		
		_animator = realPlayer.GetComponentInChildren<Animator>();

		// The original material has to be captured before the three extra materials are built,
		// since each copies its main texture. Each general gets its own new material instances.
		_skinRender = _generalModel.GetComponentInChildren<SkinnedMeshRenderer>();
		if (_skinRender != null)
		{
			_originalShader = _skinRender.sharedMaterial;
		}
		
		//修改shader
		Shader cShader = Shader.Find("hhp/TransparentFlash");
		_colorShader = new Material(cShader);
		_colorShader.mainTexture = _originalShader.mainTexture;
		
		//描边
		Shader oShader = Shader.Find("ls/DarkAndShine");
		_outlineShader = new Material(oShader);
		_outlineShader.mainTexture = _originalShader.mainTexture;
		
		//半透明
		Shader tShader = Shader.Find("Mobile/Transparent/Vertex Color");
		_transparentShader = new Material(tShader);
		_transparentShader.mainTexture = _originalShader.mainTexture;
		
		// InitRoleNode has to run first: InitTitleBar needs the head node and InitExtraEffect
		// needs effect nodes. ShowGeneral then needs the HP bar and the materials built above.
		InitRoleNode();
		InitTitleBar(_ui3dParent);
		InitHeadTextObj();
		ShowGeneral();
		InitExtraEffect();
		InitAudioSource();
		_audioSkillList.Clear();
		// One result holder is reused for every load. A failed load is logged but still adds an
		// entry with a null clip, so skill sound lookups may return null.
		PGResultObject refRes = new PGResultObject();
		if (IsBoss && _bossInfo != null)
		{
			foreach (var skillInfo in _bossInfo._skillInfoList)
			{
				yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes, skillInfo._sound, ".mp3", typeof(AudioClip), true));
				if (refRes.Obj == null)
				{
					UnityEngine.Debug.LogError("load resouce fail :" + skillInfo._sound);
				}
				AudioSkillInfo audioSkillInfo = new AudioSkillInfo();
				audioSkillInfo._audioSkill = refRes.Obj;
				audioSkillInfo._path = skillInfo._sound;
				_audioSkillList.Add(audioSkillInfo);
			}
		}
		else
		{
			yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes, _generalInfoBase._soundSkill, ".mp3", typeof(AudioClip), true));
			if (refRes.Obj == null)
			{
				UnityEngine.Debug.LogError("load resouce fail :" + _generalInfoBase._soundSkill);
			}
			AudioSkillInfo audioSkillInfo = new AudioSkillInfo();
			audioSkillInfo._audioSkill = refRes.Obj;
			audioSkillInfo._path = _generalInfoBase._soundSkill;
			_audioSkillList.Add(audioSkillInfo);
		}

		// Soldiers are spawned only at high quality, outside explore PvP and boss PvE, and for
		// boss effects that allow an army.
		if (Global.CurGameQuality != (int)GameQuality.high)
		{
			_loadResFinish = true;
			yield break;
		}
		BattleInfo battleInfo = Game.getGame()._battleInfo;
		if (battleInfo._type == BattleType.PVP_EXPLORE || battleInfo._type == BattleType.PVE_BOSS)
		{
			_loadResFinish = true;
			yield break;
		}
		if (_bossEffectInfo != null && !_bossEffectInfo._withArmy)
		{
			_loadResFinish = true;
			yield break;
		}
		// Both container nodes get the same name and sit at the general's origin. They hold one
		// move anchor and one attack anchor per soldier, placed at offsets from the army
		// prototype. A missing offset defaults to zero.
		GameObject moveNodes = new GameObject("armyNote");
		moveNodes.transform.parent = _myTransform;
		moveNodes.transform.localPosition = Vector3.zero;
		GameObject attackNodes = new GameObject("armyNote");
		attackNodes.transform.parent = _myTransform;
		attackNodes.transform.localPosition = Vector3.zero;
		if (_armyInfo == null)
		{
			_loadResFinish = true;
			yield break;
		}
		// 修改shader
		cShader = Shader.Find("hhp/TransparentFlash");
		Material changeShader = new Material(cShader);
		oShader = Shader.Find("ls/DarkAndShine");
		Material outlineShader = new Material(oShader);
		tShader = Shader.Find("Mobile/Transparent/Vertex Color");
		Material transparentShader = new Material(tShader);
		string path = string.Empty;
		if (_battleGeneralType == BattleGeneralType.BATTLE_GENERAL_SELF || _battleGeneralType == BattleGeneralType.BATTLE_GENERAL_FRIEND)
		{
			path = _armyInfo.GetModelPath(_armyInfo._armyModel, _techLevel);
		}
		else
		{
			path = _armyInfo.GetModelPath(_armyInfo._armyModelEnemy, _techLevel);
		}
		
		int count = _armyInfo._teamNum;
		for (int i = 0; i < count; ++i)
		{
			Vector3 offset = Vector3.zero;
			if (i < _armyInfo._moveOffset.Count)
			{
				offset = _armyInfo._moveOffset[i];
			}
			Vector3 attackOffset = Vector3.zero;
			if (i < _armyInfo._attackOffset.Count)
			{
				attackOffset = _armyInfo._attackOffset[i];
			}
			// Enemy formations flip the z offsets; for example, a move offset of (1, 0, 2) becomes
			// (1, 0, -2).
			if (_battleGeneralType == BattleGeneralType.BATTLE_GENERAL_ENEMY_AI
				|| _battleGeneralType == BattleGeneralType.BATTLE_GENERAL_ENEMY_REAL)
			{
				offset.z = -offset.z;
				attackOffset.z = -attackOffset.z;
			}
			
			GameObject moveNode = new GameObject("moveNote" + i);
			moveNode.transform.parent = moveNodes.transform;
			moveNode.transform.localPosition = offset;
			GameObject attackNode = new GameObject("attackNote" + i);
			attackNode.transform.parent = attackNodes.transform;
			attackNode.transform.localPosition = attackOffset;
			
			// Soldiers are parented to the general's parent, not to the general, so they are not
			// carried along with its transform. Their world position is the general's position
			// plus the unrotated offset.
			resObj = PreLoadResources.Instance.GetObject(path);
			GameObject go = resObj._object;
			go.transform.parent = gameObject.transform.parent;
			go.transform.localRotation = _myTransform.localRotation;
			go.transform.position = _myTransform.position + offset;
			go.name = "army_" + _generalInfoBase._name + i;
			ArmyManage armyManage = go.AddComponent<ArmyManage>();
			armyManage._id = i;
			if (armyManage != null)
			{
				armyManage.Init(_armyInfo, moveNode.transform, attackNode.transform, changeShader, outlineShader, transparentShader);
				_armyList.Add(armyManage);
			}
		}
		// Applies the invisibility look and layers to the new soldiers, just as ShowGeneral did
		// for the general.
		ShowArmy();
		// With the debug radius option on, the attack circle uses _attackR and the search circle
		// uses _radius. The general halo is then hidden so it does not cover them.
		if (Game.getGame()._config.SHOW_GENERAL_RADIUS)
		{
			_areaCircleAttack.Init(_attackR, Color.red, false);
			_areaCircleAttack.Enabled(true);
			_areaCircleSearch.Init(_radius, Color.green, false);
			_areaCircleSearch.Enabled(true);
			SetHaloVisible(false);
		}
		else
		{
			_areaCircleAttack.Enabled(false);
			_areaCircleSearch.Enabled(false);
		}
		_loadResFinish = true;
	}
	/// <summary>
	/// While invisible, the HP bar is hidden and the skin turns grey at 0.3 alpha; any type other
	/// than SELF also moves to the armyInvisible layer and loses its halo. While visible, the bar
	/// shows except on bosses, and the halo and original material return. The layer is set on the
	/// whole hierarchy.
	/// </summary>
	private void ShowGeneral()
	{
		string layerName = "army";
		if (_invisible)
		{
			SetBloodProgressVisible(false);
			if (_transparentShader != null)
			{
				_skinRender.sharedMaterial = _transparentShader;
				_skinRender.sharedMaterial.SetColor("_Color", new Color(0.553f, 0.553f, 0.553f, 0.3f));
			}
			if (_battleGeneralType != BattleGeneralType.BATTLE_GENERAL_SELF)
			{
				layerName = "armyInvisible";
				SetHaloVisible(false);
			}
		}
		else
		{
			if (_bossInfo != null)
			{
				SetBloodProgressVisible(false);
			}
			else
			{
				SetBloodProgressVisible(true);
			}
			SetHaloVisible(true);
			ResetSkinShader();
		}
		NGUITools.SetLayer(gameObject, LayerMask.NameToLayer(layerName));
	}
	//额外特效的初始化
	private void InitExtraEffect()
	{
		_extraEffectList.Clear();
		Config config = Game.getGame()._config;
		foreach (var talentId in _talentList)
		{
			if (talentId == config._defenseAttackTalentId || talentId == config._defenseMagicTalentId)
			{
				WSTalentInfo talentInfo = Game.getGame()._wsTalentInfoContainer.GetPrototype(talentId);
				if (talentInfo == null)
				{
					continue;
				}
				WSBuffEffectInfo effectInfo = Game.getGame()._wsBuffEffectContainer.GetPrototype(talentInfo._effectId);
				if (effectInfo == null)
				{
					continue;
				}
				foreach (RoleNodeType type in effectInfo._effectNodeList)
				{
					EffectManage em = PlayTheEffect(effectInfo._effectPath, type);
					if (em != null)
					{
						_extraEffectList.Add(em.gameObject);
					}
				}
			}
		}
	}
	/// <summary>
	/// Probes each node type in turn and keeps only the nodes that exist; without a RoleNodeManage
	/// the list stays empty.
	/// </summary>
	private void InitRoleNode()
	{
		RoleNodeManage rnm = gameObject.GetComponentInChildren<RoleNodeManage>();
		if (rnm == null)
		{
			UnityEngine.Debug.LogError("find scrpit RoleNodeManage fail !");
			return;
		}
		// Probes every node type id below ROLE_NODE_COUNT. Only the nodes the model actually has
		// are kept.
		for (int typeInt = 0; typeInt < (int)RoleNodeType.ROLE_NODE_COUNT; ++typeInt)
		{
			RoleNode node = rnm.GetRoleNode((RoleNodeType)typeInt);
			if (node != null)
			{
				_roleNodeList.Add(node);
			}
		}
	}
	/// <summary>
	/// Linear search by type id; returns null when the model has no such node, and effect and
	/// bullet callers rely on that.
	/// </summary>
	public RoleNode GetRoleNode(int type)
	{
		foreach (var node in _roleNodeList)
		{
			if ((int)node._type == type)
			{
				return node;
			}
		}
		return null;
	}
	/// <summary>
	/// The spawn pose is taken here, at battle start, not in InitData. InitNavigationQueue depends
	/// on it.
	/// </summary>
	public void OnBattleBegin()
	{
		_bornForward = _myTransform.forward;
		_bornPosition = _myTransform.position;
		//战略导航
		InitNavigationQueue();
		InitLine();
	}
	
	//初始化血条
	private void InitTitleBar(GameObject parent)
	{
		// The bar goes under the given UI parent, takes its layer, and is placed at the head node.
		GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/3D/UIBloodProgress", ".prefab", typeof(GameObject), false);
		GameObject gObject = UIRootManage.AddChild(parent, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
		NGUITools.SetLayer(gObject, parent.layer);
		
		// The head node anchors the HP bar. The model must define it, or node is null here.
		RoleNode node = GetRoleNode((int)RoleNodeType.ROLE_NODE_HEAD);
		gObject.transform.position = node._tranform.position;
		
		UIPanel uipanel = gObject.GetComponent<UIPanel>();
		
		//销毁ui自动生成的panel
		if (uipanel != null)
		{
			UnityEngine.Object.Destroy(uipanel);
		}
		
		//血条加上青铜锁
		UISprite[] uiSprite = gObject.GetComponentsInChildren<UISprite>();
		int bloodProgressCount = BattleManageBase.GetBloodProgressCount();
		foreach (var sp in uiSprite)
		{
			sp.depth += bloodProgressCount;
		}
		_headTitleBar = gObject.GetComponent<UIProgressHp>();
		
		_headTitleBar.Init(node._tranform, _level, _battleGeneralType, Global.GetGeneralHpBackground(_rankLevel));
		// The name is wrapped in colour tags, with "[-]" closing the colour: green for SELF and
		// FRIEND, red for everyone else. The rank suffix follows uncoloured.
		string color = "[FF0000]";
		if (_battleGeneralType == BattleGeneralType.BATTLE_GENERAL_SELF || _battleGeneralType == BattleGeneralType.BATTLE_GENERAL_FRIEND)
		{
			color = "[00ff18]";
		}
		_headTitleBar._label.text = color + _name + "[-]" + Global.GetGeneralsNameSuffix(_rankLevel, true);
		UpdateProgressHP();
		UpdateProgressMorale();
	}
	//隐形后头上显示信息。
	public void SetBloodProgressVisible(bool visible)
	{
		if (_headTitleBar != null)
		{
			_headTitleBar.SetVisible(visible);
		}
	}
	public void SetHaloVisible(bool visible)
	{
		_generalHalo.gameObject.SetActive(visible);
	}
	
	/// <summary>
	/// The floating text widget goes under the same UI parent and is given the main camera.
	/// </summary>
	private void InitHeadTextObj()
	{
		GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/3D/UI_General_Head_Text", ".prefab", typeof(GameObject), false);
		GameObject gObject = UIRootManage.AddChild(_ui3dParent, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
		
		UIPanel uipanel = gObject.GetComponent<UIPanel>();
		
		//销毁ui自动生成的panel
		if (uipanel != null)
		{
			UnityEngine.Object.Destroy(uipanel);
		}
		NGUITools.SetLayer(gObject, _ui3dParent.layer);
		
		_headText = gObject.GetComponent<UI_General_Head_Text>();
		_headText.Init(Camera.main);
	}
	
	//根据战略布置设置导航方向
	private void InitNavigationQueue()
	{
		Vector3 fPoint, nPoint;
		Vector3 targetPosPvE = Vector3.zero;
		if (_navigationType == TeamType.naturalArray || _navigationType == TeamType.advancedPike
			|| _navigationType == TeamType.advancedArcher || _navigationType == TeamType.frontAttack)
		{
			int pathLength = _armyInfo._pathForwardLength;
			if (_navigationType == TeamType.naturalArray)
			{
				pathLength = _armyInfo._pathNormalLength;
			}
			fPoint = _bornPosition;
			nPoint = _bornForward * (pathLength - 3.0f) + _bornPosition;
			targetPosPvE = _bornForward * pathLength + _bornPosition;
			_navigationList.Clear();
			_navigationList.Add(fPoint + new Vector3(0, 0.3f, 0));
			_navigationList.Add(nPoint + new Vector3(0, 0.3f, 0));
			_navigationList.Add(targetPosPvE + new Vector3(0, 0.3f, 0));
			_navigationList.Add(_bornForward * 100.0f + _bornPosition + new Vector3(0, 0.3f, 0));
		}
		else
		{
			// Left and right attacks go straight for _pathLengthBeforeTurn and then turn by the
			// configured angle, positive for left and negative for right. Points follow at the
			// turn length minus 3, at the turn length, and 100 beyond it.
			fPoint = _bornPosition;
			nPoint = _bornForward* _armyInfo._pathLengthBeforeTurn + _bornPosition;
			Vector3 ePoint = Vector3.zero;
			Vector3 tPoint = Vector3.zero;
			if (_navigationType == TeamType.leftAttack)
			{
				targetPosPvE =nPoint + Quaternion.Euler(0, _armyInfo._pathTurnAngle,0) * _bornForward * (_armyInfo._pathTurnLength - 3);
				ePoint = nPoint + Quaternion.Euler(0,_armyInfo._pathTurnAngle,0) * _bornForward * _armyInfo._pathTurnLength;
				tPoint = nPoint + Quaternion.Euler(0,_armyInfo._pathTurnAngle,0) * _bornForward * (_armyInfo._pathTurnLength + 100);
			}
			else if (_navigationType == TeamType.rightAttack)
			{
				targetPosPvE = nPoint + Quaternion.Euler(0,(float)-_armyInfo._pathTurnAngle,0) * _bornForward * (_armyInfo._pathTurnLength - 3);
				ePoint = nPoint + Quaternion.Euler(0,(float)-_armyInfo._pathTurnAngle,0) * _bornForward * _armyInfo._pathTurnLength;
				tPoint = nPoint + Quaternion.Euler(0,(float)-_armyInfo._pathTurnAngle,0) * _bornForward * (_armyInfo._pathTurnLength + 100);
			}
			_navigationList.Clear();
			_navigationList.Add(fPoint + new Vector3(0, 0.3f, 0));
			_navigationList.Add(nPoint + new Vector3(0, 0.3f, 0));
			_navigationList.Add(targetPosPvE + new Vector3(0, 0.3f, 0));
			_navigationList.Add(ePoint + new Vector3(0, 0.3f, 0));
			_navigationList.Add(tPoint + new Vector3(0, 0.3f, 0));
		}
		// The first waypoint, the spawn point itself, becomes the current target, and
		// GetPosInNavigationList advances from there.
		Vector3 temp = _navigationList[0];
		_navigationList.Remove(temp);
		_curNavigationPos = temp;
	}
	
	/// <summary>
	/// Invisible enemies and bosses get no route line, so DrawLine does nothing for them.
	/// </summary>
	private void InitLine()
	{
		if (_invisible && isEnemy())
		{
			return;
		}
		if (IsBoss)
		{
			return;
		}
		GameObject go = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_Share_2/Line2/DynamicLeader", ".prefab", typeof(GameObject), true);
		go.transform.position = Vector3.zero;
		go.transform.parent = gameObject.transform.parent;
		_dynamicLeader = go.GetComponent<DynamicLeader>();
	}
	
	/// <summary>
	/// The line runs from the unit through the current target and the waypoints still queued,
	/// leaving out the last one. For example, with [B, C, D] queued it draws unit, current, B, C.
	/// Once the queue is empty the line is destroyed.
	/// </summary>
	private void DrawLine()
	{
		if (_dynamicLeader == null)
		{
			return;
		}
		List<Vector3> list = new List<Vector3>();
		if (_navigationList.Count <= 0)
		{
			DestroyNavLine();
			return;
		}
		
		list.Add(_myTransform.position);
		list.Add(_curNavigationPos);
		if (_navigationList.Count > 1)
		{ 
			for (int i = 0; i < _navigationList.Count; ++i)
			{
				if(i != _navigationList.Count - 1)
				{
					list.Add(_navigationList[i]);
				}
			}
		}
		_dynamicLeader.DrawLine(list);
	}
	//隐藏
	private void DestroyNavLine()
	{
		if (_dynamicLeader != null)
		{
			_dynamicLeader.gameObject.SetActive(false);
			PGResouceManage.Instance.DestroyRes(_dynamicLeader.gameObject, 0f);
			_dynamicLeader = null;
		}
	}
	//隐藏+销毁
	private void CleanLine()
	{
		_isInAutoRouting = false;
		if (_dynamicLeader != null)
		{
			_dynamicLeader.gameObject.SetActive(false);
			PGResouceManage.Instance.DestroyRes(_dynamicLeader.gameObject, 0f);
			_dynamicLeader = null;
		}
	}
	
	/// <summary>
	/// Invisible soldiers switch to their transparent look. Every type except SELF moves them to
	/// armyInvisible; the layer is set on each child transform.
	/// </summary>
	private void ShowArmy()
	{
		foreach (var army in _armyList)
		{
			GameObject o = army.gameObject;
			string layerName = "army";
			if (_invisible)
			{
				army.ChangeTransparent();
				if (_battleGeneralType != BattleGeneralType.BATTLE_GENERAL_SELF)
				{
					layerName = "armyInvisible";
				}
			}
			o.layer = LayerMask.NameToLayer(layerName);
			Transform[] arrt = o.GetComponentsInChildren<Transform>();
			foreach (Transform t in arrt)
			{
				t.gameObject.layer = LayerMask.NameToLayer(layerName);
			}
		}
	}
	
	/// <summary>
	/// Builds unit offsets evenly spaced around the Y axis. With 8 directions the steps are 45
	/// degrees: (1, 0, 0), (0.707, 0, 0.707), (0, 0, 1), and so on.
	/// </summary>
	private void InitAttackDirection()
	{
		float x = 360f / _attackDirectionCount;
		for (int i = 0; i < _attackDirectionCount; ++i)
		{
			float angle = i * x * Mathf.PI / 180f;
			Vector3 offset = new Vector3(Mathf.Cos(angle), 0f, Mathf.Sin(angle));
			GeneralManage.AttackDirectionPos directionPos = new GeneralManage.AttackDirectionPos();
			directionPos._offset = offset;
			if (_attackDirectionPosList != null)
			{
				_attackDirectionPosList.Add(directionPos);
			}
		}
	}
	/// <summary>
	/// Distance on the ground plane only; height is ignored.
	/// </summary>
	public float SqrDistance(Vector3 target)
	{
		Vector2 p1 = new Vector2(_myTransform.position.x, _myTransform.position.z);
		Vector2 p2 = new Vector2(target.x, target.z);
		return (p1 - p2).sqrMagnitude;
	}
	//判断某个武将的状态，是否是死亡
	public bool IsDie()
	{
		return (_status == GeneralStatus.GENERAL_STATUS_DIE);
	}
	
	/// <summary>
	/// Buffs stack by id. A stack above one just drops by one. At one, the buff's effects end and
	/// the entry is removed. An unknown id does nothing.
	/// </summary>
	public void RemoveBuff(int id)
	{
		CurBuffInfo curBuff = null;
		foreach (CurBuffInfo buffInfo in _buffList)
		{
			if (buffInfo._baseInfo != null && buffInfo._baseInfo._id == id)
			{
				if (buffInfo._count <= 1)
				{
					curBuff = buffInfo;
					break;
				}
				else
				{
					buffInfo._count -= 1;
					return;
				}
			}
		}
		if (curBuff != null)
		{
			foreach (var effect in curBuff._effectManageList)
			{
				effect.End();
			}
			_buffList.Remove(curBuff);
		}
	}
	public bool ContainBuff(BuffType type)
	{
		foreach (CurBuffInfo buffInfo in _buffList)
		{
			if (buffInfo._baseInfo._buffType == type)
			{
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Copies the path, enters MOVE and starts moving. For ENEMY_REAL the status change is skipped,
	/// but the movement still starts.
	/// </summary>
	public void ForceMove(List<Vector3> path)
	{
		InnerSetStatus(GeneralStatus.GENERAL_STATUS_MOVE);
		_nextMovePath.Clear();
		_curMovePath.Clear();
		for (int i = 0; i < path.Count; ++i)
		{
			_nextMovePath.Add(path[i]);
		}
		ForceMoveA(_nextMovePath);
	}
	public void ForceMoveA(List<Vector3> path)
	{
		Move(path);
	}
	/// <summary>
	/// Only acts in MOVE. It clears the paths, pauses the run sound and plays idle, but _status
	/// itself stays MOVE.
	/// </summary>
	public void ForceStopMove()
	{
		if (_status == GeneralStatus.GENERAL_STATUS_MOVE)
		{
			_nextMovePath.Clear();
			_curMovePath.Clear();
			IDLE();
			_actionMove.StopYieldFinishDelegate();
		}
	}
	/// <summary>
	/// Uses ForceStatus, so it also applies to ENEMY_REAL units. If the unit is already in DIE,
	/// only the _completeDie flag changes.
	/// </summary>
	public void SetDie(bool completeDie)
	{
		_completeDie = completeDie;
		ForceStatus(GeneralStatus.GENERAL_STATUS_DIE);
	}
	/// <summary>
	/// A frozen unit skips everything, including soldier updates. Entering ATTACK makes an
	/// invisible unit visible.
	/// </summary>
	public void UpdateGame(float deltaTime)
	{
		if (_isFreeze)
		{
			return;
		}
		switch (_status)
		{
		case GeneralStatus.GENERAL_STATUS_MOVE:
			break;
		case GeneralStatus.GENERAL_STATUS_NAVIGATION:
			UpdateNavigation();
			break;
		case GeneralStatus.GENERAL_STATUS_IDLE:
			break;
		case GeneralStatus.GENERAL_STATUS_ATTACK:
			//取消隐身状态
			if (_invisible)
			{				
				_invisible = false;
				ShowGeneral();
				ShowArmy();
			}
			CalculateArmysAttackTarget();
			Attack();
			break;
		case GeneralStatus.GENERAL_STATUS_DIE:
			break;
		}
		UpdateArmy(deltaTime);
		UpdateAttackDropHp();
	}
	/// <summary>
	/// Waits while the animator is in the skill state. With a target, the route line is cleared.
	/// ARMY_TYPE_GONG heads for the target's centre; other types head for their claimed slot at
	/// attack distance. Without a target, the unit follows the waypoint queue.
	/// </summary>
	void UpdateNavigation()
	{
		if (_animator != null)
		{
			bool isInSkill = _animator.GetCurrentAnimatorStateInfo(0).IsName("skill");
			if (isInSkill)
			{
				return;
			}
		}
		
		SetEffectJiantou(true);
		if (_targetGeneral != null)
		{
			if (_isInAutoRouting)
			{
				CleanLine();
			}
			if (_armyType == ArmyType.ARMY_TYPE_GONG)
			{
				Navigation(_targetGeneral.MyTransform.position);
			}
			else
			{
				Navigation(_targetGeneral.GetAttackDirection(_myTransform) * (_attackCircleRadius + _targetGeneral.Radius) + _targetGeneral.MyTransform.position);
			}
		}
		else
		{
			//获取一个目标点
			GetPosInNavigationList();
			Navigation(_curNavigationPos);
		}
	}
	public void UpdateArmy(float deltaTime)
	{
		foreach (var army in _armyList)
		{
			army.UpdateGame(deltaTime);
		}
	}
	/// <summary>
	/// Snaps each soldier to its move anchor.
	/// </summary>
	public void SetAllArmyPos()
	{
		foreach (var army in _armyList)
		{
			army.transform.position = army.MoveNodeTransform.position;
		}
	}
	public void PlayHappyAnimation()
	{
		PlayAniClip("happy", _actionSpeed, false);
		foreach (var army in _armyList)
		{
			army.PlayHappyAnimation();
		}
	}
	/// <summary>
	/// Stops movement and plays idle, but does not change the status field.
	/// </summary>
	public void StopMove()
	{
		_actionMove.Stop();
		IDLE();
	}
	
	/// <summary>
	/// Requests from ENEMY_REAL units are ignored completely. While in MOVE, only DIE takes effect
	/// right away; anything else is stored in _nextStatus and applied by FinishStatus when the move
	/// finishes. For example, ATTACK asked for during MOVE starts once the path ends.
	/// </summary>
	public void SetNextStatus(GeneralStatus nextStatus)
	{
		if (_battleGeneralType == BattleGeneralType.BATTLE_GENERAL_ENEMY_REAL)
		{
			return;
		}
        _nextStatus = nextStatus;
        if (_nextStatus != _status)
        {
			if (_status == GeneralStatus.GENERAL_STATUS_MOVE && _nextStatus != GeneralStatus.GENERAL_STATUS_DIE)
			{
				return;
			}
			StopStatus();
			SetStatus(_nextStatus);
		}
	}
	/// <summary>
	/// Skips the ENEMY_REAL and MOVE guards that SetNextStatus has.
	/// </summary>
	public void ForceStatus(GeneralStatus status)
	{
		if (_status != status)
		{
			StopStatus();
			SetStatus(status);
		}
	}
	/// <summary>
	/// Has the ENEMY_REAL guard but not the MOVE guard.
	/// </summary>
	private void InnerSetStatus(GeneralStatus status)
	{
		if (_battleGeneralType == BattleGeneralType.BATTLE_GENERAL_ENEMY_REAL)
		{
			return;
		}
		if (_status != status)
		{
			StopStatus();
			SetStatus(status);
		}
	}
	
	/// <summary>
	/// DIE is final, so no later call leaves it. Entering NAVIGATION starts the first navigation
	/// step at once. Entering ATTACK clears the path and the route line. Soldiers are told the new
	/// status after these steps.
	/// </summary>
	private void SetStatus(GeneralStatus status)
	{
		if (_status == GeneralStatus.GENERAL_STATUS_DIE)
		{
			return ;
		}
		_lastStatus = _status;
		_status = status;
		
		switch (_status)
		{
			case GeneralStatus.GENERAL_STATUS_MOVE:
				SetEffectJiantou(true);
				break;
			case GeneralStatus.GENERAL_STATUS_NAVIGATION:
				UpdateNavigation();
				break;
			case GeneralStatus.GENERAL_STATUS_IDLE:
				SetEffectJiantou(false);
				IDLE();
				break;
			case GeneralStatus.GENERAL_STATUS_ATTACK:
				_curMovePath.Clear();
				if (_isInAutoRouting)
				{
					CleanLine();
				}
				SetEffectJiantou(false);
				break;
			case GeneralStatus.GENERAL_STATUS_DIE:
				Die();
				break;
		}
		
		NotifyArmysStatus();
	}
	/// <summary>
	/// Leaving MOVE or NAVIGATION stops the mover and returns to idle; other states need no
	/// cleanup.
	/// </summary>
	private void StopStatus()
	{
		switch (_status)
		{
			case GeneralStatus.GENERAL_STATUS_MOVE:
				IDLE();
				_actionMove.Stop();
				break;
			case GeneralStatus.GENERAL_STATUS_NAVIGATION:
				IDLE();
				_actionMove.Stop();
				break;
			case GeneralStatus.GENERAL_STATUS_IDLE:
				break;
			case GeneralStatus.GENERAL_STATUS_ATTACK:
				break;
			case GeneralStatus.GENERAL_STATUS_DIE:
				break;
		}
	}
	/// <summary>
	/// Freezes the animator, the mover, the run sound and the soldiers. CancelPauseAll turns the
	/// animator and soldiers back on, but movement only restarts when Move is called again.
	/// </summary>
	public void PauseAll()
	{
		_isPause = true;
		if (_animator != null)
		{
			_animator.enabled = false;
		}
		_actionMove.Stop();
		PauseAudioSource();
		foreach (var army in _armyList)
		{
			army.PauseAll();
		}
	}
	
	public void CancelPauseAll()
	{
		_isPause = false;
		if (_animator != null)
		{
			_animator.enabled = true;
		}
		foreach (var army in _armyList)
		{
			army.CancelPauseAll();
		}
	}
	public void PauseAudioSource()
	{
		SoundManage.PauseAudioSource(_audioSource);
	}
	
	/// <summary>
	/// Does nothing if the unit has died during the wait.
	/// </summary>
	private IEnumerator FinishStatus(float t)
	{
		yield return new WaitForSeconds(t);
		if (_status != GeneralStatus.GENERAL_STATUS_DIE)
		{
			InnerSetStatus(_nextStatus);	
		}
	}
	
	/// <summary>
	/// A complete death starts the removal now. Otherwise a seven-second countdown starts, which
	/// DieComplete can cut short.
	/// </summary>
	private void Die()
	{
		if (_completeDie)
		{
			StartCoroutine(StartDie());
		}
		else
		{
			StartCoroutine(StartDieCount());
		}
	}
	//死亡完成时回调
	public void DieComplete()
	{
		if (_status == GeneralStatus.GENERAL_STATUS_DIE && !_completeDie)
		{
			StartCoroutine(StartDie());
		}
	}
	//死亡倒计时
	private IEnumerator StartDieCount()
	{
		yield return new WaitForSeconds(7f);
		if (!_completeDie)
		{
			StartCoroutine(StartDie());
		}
	}
	
	//死亡自动消失
	private IEnumerator StartDie()
	{
		_completeDie = true;
		if (_animator != null)
		{
			_animator.enabled = true;
		}
		_beAttackDropHpList.Clear();
		if (_curHP > 0f)
		{
			PlayAttackDropHp(-(int)_curHP);
		}
		PauseAudioSource();
		PlaySound(GSoundType.ARMY_SOUND_DIE);
		PlayAniClip("die", _actionSpeed, true);
		foreach (var army in _armyList)
		{
			army.SetNextStatus(ArmyStatus.ARMY_STATUS_DIE);
		}
		foreach (CurBuffInfo buffInfo in _buffList)
		{
			foreach(EffectManage eManage in buffInfo._effectManageList)
			{
				eManage.End();
				eManage.gameObject.SetActive(false);
			}
		}
		HideHeadSign();
		HideSkillCircle();
		//如果在导航状态下，死亡则清除导航状态
		CleanLine();
		if (_effect_jiantou != null)
		{
			_effect_jiantou.SetActive(false);
		}
		foreach (var obj in _extraEffectList)
		{
			obj.SetActive(false);
		}
		yield return new WaitForSeconds(0.5f);
		if (_headTitleBar != null)
		{
			_headTitleBar.SetVisible(false);
		}
		yield return new WaitForSeconds(1.5f);
		iTween.MoveTo(gameObject,iTween.Hash( "position", new Vector3 (_myTransform.position.x, -1f, _myTransform.position.z), "time", 10f));
		yield return new WaitForSeconds(2f);
		Object.Destroy(gameObject);
	}
	
	/// <summary>
	/// Releases the UI objects and audio clips through the resource manager, except while the
	/// resource manager is itself being torn down.
	/// </summary>
	private void OnDestroy()
	{
		if (!PGResouceManage.IsDestroying)
		{
			if (_headTitleBar != null)
			{
				PGResouceManage.Instance.DestroyRes(_headTitleBar.gameObject, 0f);
			}
			if (_headText != null)
			{
				PGResouceManage.Instance.DestroyRes(_headText.gameObject, 0f);
			}
			foreach (var info in _audioSkillList)
			{
				PGResouceManage.Instance.DestroyRes(info._audioSkill, 0f);
			}
			if (_audioDie != null)
			{
				PGResouceManage.Instance.DestroyRes(_audioDie, 0f);
			}
			if (_audioRun != null)
			{
				PGResouceManage.Instance.DestroyRes(_audioRun, 0f);
			}
		}
	}
	//路径导航到指定位置
	private void Navigation(Vector3 target)
	{
		bool sameTarget = target.Equals(_lastNavigationPos);
		if (sameTarget && _lastNavTime + 1f >= Time.realtimeSinceStartup)
		{
			return;
		}
		_lastNavigationPos = target;		
		_lastNavTime = Time.realtimeSinceStartup;
		List<Vector3> list = new List<Vector3>();
		list.Add(target);
		_curMovePath.Clear();
		for (int i = 0; i < list.Count; ++i)
		{
			_curMovePath.Add(list[i]);
		}
		if (_curMovePath.Count < 1)
		{
			UnityEngine.Debug.LogError("npc navigation count " + list.Count + " state " + _status);
		}
		Move(list);
		if (_isInAutoRouting)
		{
			DrawLine();
		}
	}
	/// <summary>
	/// Moves on to the next waypoint once the unit is within one unit of the current one, measured
	/// in 3D and including the 0.3 lift. When the queue is empty, the last waypoint stays as the
	/// target.
	/// </summary>
	private bool GetPosInNavigationList()
	{
		if ((_curNavigationPos - _myTransform.position).sqrMagnitude < 1f && _navigationList.Count > 0)
		{
			Vector3 temp = _navigationList[0];
			_navigationList.Remove(temp);
			_curNavigationPos = temp;
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Pauses the looping run sound, clears the current path and turns off the run animation flag.
	/// </summary>
	private void IDLE()
	{
		//停止行走音效
		if (_audioSource != null && _audioSource.isPlaying)
		{
			_audioSource.Pause();
		}
		
		_curMovePath.Clear();
		PlayAniClip("idle", _actionSpeed, true);
	}
	//底层移动函数
	private void Move(List<Vector3> path)
	{
		if (CurSpeed > 0f)
		{
			PlaySound(GSoundType.ARMY_SOUND_RUN);
			_actionMove.Move(path, CurSpeed, new ActionMove.ActionDelegate(MoveFinishDelegate), null);
			PlayAniClip("run", CurSpeed / 5f);
		}
		else
		{
			PlayAniClip("idle", _actionSpeed);
		}
	}
	//同步到部队
	private void NotifyArmysStatus()
	{
		foreach (ArmyManage army in _armyList)
		{
			switch (_status)
			{
				case GeneralStatus.GENERAL_STATUS_ATTACK:
					army.SetNextStatus(ArmyStatus.ARMY_STATUS_ATTACK);
					break;
				case GeneralStatus.GENERAL_STATUS_IDLE:
					army.SetNextStatus(ArmyStatus.ARMY_STATUS_IDLE);
					break;
				case GeneralStatus.GENERAL_STATUS_MOVE:
					army.SetNextStatus(ArmyStatus.ARMY_STATUS_MOVE);
					break;
				case GeneralStatus.GENERAL_STATUS_NAVIGATION:
					army.SetNextStatus(ArmyStatus.ARMY_STATUS_NAVIGATION);
					break;
			}
		}
	}
	
	//指定攻击具体部队，1s执行一次
	private void CalculateArmysAttackTarget()
	{
		if (_lastAttackTime + 1f >= Time.realtimeSinceStartup)
		{
			return;
		}
		_lastAttackTime = Time.realtimeSinceStartup;
		if (_targetGeneral == null)
		{
			return;
		}
		_myTransform.LookAt(new Vector3(_targetGeneral._myTransform.position.x, _myTransform.position.y, _targetGeneral._myTransform.position.z), Vector3.up);
		if (_targetGeneral != null && (!_targetGeneral.IsDie()))
		{
			List<ArmyManage> list = new List<ArmyManage>();
			foreach (ArmyManage source in _armyList)
			{
				if (_targetGeneral._armyList.Count <= 0)
				{
					source.Target = _targetGeneral.MyTransform;
				}
				else
				{
					if (list.Count <= 0)
					{
						foreach (var info in _targetGeneral._armyList)
						{
							list.Add(info);
						}
					}
					float min = float.MaxValue;
					ArmyManage targetArmy = null;
					foreach (ArmyManage target in list)
					{
						float distance = WSTools.SqrDistance(source.AttackNodeTransform.position, target.AttackNodeTransform.position);
						if (distance < min)
						{
							min = distance;
							source.Target = target.MyTransform;
							targetArmy = target;
						}
					}
					if (targetArmy != null)
					{
						list.Remove(targetArmy);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Clamps HP to the range 0 to _maxHP, then updates the bar and the soldier count.
	/// </summary>
	public void SetHp(float hp)
	{
		_curHP = hp;
		if (_curHP < 0f)
		{
			_curHP = 0f;
		}
		if (_curHP > _maxHP)
		{
			_curHP = _maxHP;
		}
		UpdateProgressHP();
	}
	/// <summary>
	/// Morale changes are dropped while a skill plays; ResetMorale can bring back the server value
	/// afterwards.
	/// </summary>
	public void SetMorale(int morale)
	{
		if (_isPlayingSkill)
		{
			return;
		}
		_morale = morale;
		UpdateProgressMorale();
	}
	public void SetMoraleServer(int morale)
	{
		_moralServer = morale;
	}
	public void ResetMorale()
	{
		SetMorale(_moralServer);
	}
	//接受训练的buff
	public void PlayBuff(BuffType type, int value, int buffId)
	{
		WSBuffInfo buffInfo = Game.getGame()._wsBuffInfoContainer.GetPrototype(buffId);
		if (buffInfo == null)
		{
			return ;
		}
		if (type == BuffType.giddiness)
		{
			StartFreeze();
		}
		else if (type == BuffType.silence)
		{
			StartSilent();
		}
		else if (type == BuffType.force)
		{
			_curForce += value;
		}
		else if (type == BuffType.intellect)
		{
			_curIntelligence += value;
		}
		WSBuffEffectInfo effectInfo = buffInfo.BuffEffectInfo;
		if (buffInfo._time > 0)
		{
			bool exist = false;
			foreach (CurBuffInfo curBuff in _buffList)
			{
				if (curBuff._baseInfo != null && curBuff._baseInfo._id == buffInfo._id)
				{
					exist = true;
					curBuff._count += 1;
					curBuff._startTime = Time.realtimeSinceStartup;
					break;
				}
			}
			if (!exist)
			{
				CurBuffInfo curBuff = new CurBuffInfo();
				curBuff._count = 1;
				curBuff._baseInfo = buffInfo;
				curBuff._startTime = Time.realtimeSinceStartup;
				if (effectInfo != null && effectInfo.HasEffect)
				{
					foreach (var info in effectInfo._effectNodeList)
					{
						EffectManage effectManage = PlayTheEffect(effectInfo._effectPath, info);
						if (effectManage != null)
						{
							curBuff._effectManageList.Add(effectManage);
						}
					}
				}
				_buffList.Add(curBuff);
			}
		}
		if (effectInfo != null && effectInfo._strType != WSBuffEffectStrType.NOT_SHOW)
		{
			string str = effectInfo._str;
			if (effectInfo._strType == WSBuffEffectStrType.TEXT_AND_NUM)
			{
				PlayNumberEffect(type, value, str);
			}
			else if (effectInfo._strType == WSBuffEffectStrType.ONLY_TEXT)
			{
				PlayStrEffect(str);
			}
		}
	}
	
	//出伤害数值的地方
	public void PlayNumberEffect(BuffType type, int value, string str)
	{
		if (_headTitleBar == null || _headText == null || _invisible)
		{
			return;
		}
		GameObject w = _headText.gameObject;
		w.layer = gameObject.layer;
		w.transform.position = _headTitleBar.transform.position + new Vector3(0f, 1f, 0f);
		float t = 0.015f;
		w.transform.localScale = new Vector3(t, t, t);
		UIGeneralHeadInfo hi = new UIGeneralHeadInfo();
		if (value > 0)
		{
			str = str + "+" + value;
		}
		else if (value == 0)
		{
			if (type == BuffType.attackBuff)
			{
				str = Language.Get("物理免疫");
			}
			else if (type == BuffType.hp || type == BuffType.moreHp)
			{
				str = Language.Get("法术免疫");
			}
			else
			{
				str += "-0";
			}
		}
		else
		{
			str += value;
		}
		hi._text = str;
		hi._buffType = type;
		hi._minScale = 1f;
		hi._maxScale = 1.5f;
		if (type == BuffType.attackBuff)
		{
			if (_battleGeneralType == BattleGeneralType.BATTLE_GENERAL_SELF
				|| _battleGeneralType == BattleGeneralType.BATTLE_GENERAL_FRIEND)
			{
				hi._style = UILabelStyleManage.UILabelStyle.STYLE_GRADIENT_RED;
				hi._minScale = 0.5f;
				hi._maxScale = 0.8f;
			}
			else
			{
				hi._style = UILabelStyleManage.UILabelStyle.STYLE_GRADIENT_ORANGE;
				hi._minScale = 0.5f;
				hi._maxScale = 1f;
			}
		}
		else if (type == BuffType.hp || type == BuffType.moreHp)
		{
			if (value > 0)
			{
				hi._style = UILabelStyleManage.UILabelStyle.STYLE_GREEN;
			}
			else if (_battleGeneralType == BattleGeneralType.BATTLE_GENERAL_SELF
				|| _battleGeneralType == BattleGeneralType.BATTLE_GENERAL_FRIEND)
			{
				hi._style = UILabelStyleManage.UILabelStyle.STYLE_GRADIENT_RED2;
			}
			else
			{
				hi._style = UILabelStyleManage.UILabelStyle.STYLE_GRADIENT_ORANGE2;
			}
		}
		else if (type == BuffType.morale)
		{
			if (value > 0)
			{
				hi._style = UILabelStyleManage.UILabelStyle.STYLE_GRADIENT_YELLOW;//士气
			}
			else
			{
				hi._style = UILabelStyleManage.UILabelStyle.STYLE_BLUE;
			}
		}
		else
		{
			if (value > 0)
			{
				hi._style = UILabelStyleManage.UILabelStyle.STYLE_ORANGE;
			}
			else
			{
				hi._style = UILabelStyleManage.UILabelStyle.STYLE_BLUE;
			}
		}
		_headText.Add(hi);
    }
	//出文字的地方
	public void PlayStrEffect(string str)
	{
		if (_headTitleBar == null)
		{
			return ;
		}
		GameObject w = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/3D/UIDropEffect", ".prefab", typeof(GameObject), false);
		w = WSTools.AddChild(_ui3dParent, w);
		
		UIPanel uipanel = w.GetComponent<UIPanel>();
		
		//销毁ui自动生成的panel
		if (uipanel != null)
		{
			UnityEngine.Object.Destroy(uipanel);
		}
		w.layer = gameObject.layer;
		w.transform.position = _headTitleBar.transform.position + new Vector3(0f, 1f, 0f);
		float t = 0.010f;
		w.transform.localScale = new Vector3(t, t, t);
		UIDropHp ufh = w.GetComponent<UIDropHp>();

		ufh._label.color = Color.green;
		ufh._label.text = str;
		ufh.Init(new Vector3(0f, 150f, 0f), 0.7f, 2f);
	}
	//播放特殊技能
	public void PlaySpecialEffect(ixteTro.EffectType type)
	{
		string name = string.Empty;
		if (type == ixteTro.EffectType.armyEffect)
		{
			if (_navigationType == TeamType.advancedArcher)
			{
				name = Language.Get("贯射");
			}
			else if (_navigationType == TeamType.advancedPike)
			{
				name = Language.Get("枪击");
			}
			else
			{
				name = Language.Get("突击");
			}
		}
		else if (type == ixteTro.EffectType.ambushEffect)
		{
			name = Language.Get("伏兵");
		}
		PlayStrEffect(name);
		PlayArmyEffect();
	}
	/// <summary>
	/// Invisible units show nothing. A talent can show its name, play its effect on each node, and
	/// apply its linked buff through PlayBuff.
	/// </summary>
	public void PlaySpecialEffect(int talentId)
	{
		if (_invisible)
		{
			return;
		}
		WSTalentInfo info = Game.getGame()._wsTalentInfoContainer.GetPrototype(talentId);
		if (info != null)
		{
			WSBuffEffectInfo buffEffect = info.BuffEffectInfo;
			if (buffEffect != null)
			{
				if (buffEffect._strType == WSBuffEffectStrType.ONLY_TEXT)
				{
					PlayStrEffect(info.ShowName);
				}
				if (buffEffect.HasEffect)
				{
					foreach (var type in buffEffect._effectNodeList)
					{
						PlayTheEffect(buffEffect._effectPath, type);
					}
				}
			}
			if (info._buffId > 0)
			{
				WSBuffInfo buffInfo = Game.getGame()._wsBuffInfoContainer.GetPrototype(info._buffId);
				if (buffInfo != null)
				{
					PlayBuff(buffInfo._buffType, buffInfo._value, info._buffId);
				}
			}
		}
		else
		{
			UnityEngine.Debug.LogError("talent " + talentId + " is null");
		}
	}
	//被晕眩了
	public void StartFreeze()
	{
		if (_invisible || _isFreeze)
		{
			return;
		}
		if (_status == GeneralStatus.GENERAL_STATUS_DIE)
		{
			return;
		}
		_isFreeze = true;
		PauseAll();
	}
	public void EndFreeze()
	{
		_isFreeze = false;
		CancelPauseAll();
	}
	
	/// <summary>
	/// Removes stun buff entries older than twice their duration; for example, a 3-second stun goes
	/// after 6 seconds. It does not end their effects or call EndFreeze.
	/// </summary>
	public void CleanFreezeBuff()
	{
		List<CurBuffInfo> removeList = new List<CurBuffInfo>(); 
		for (int i = 0; i < _buffList.Count; ++i)
		{
			CurBuffInfo curBuff = _buffList[i];
			if (curBuff._baseInfo != null && curBuff._baseInfo._buffType == BuffType.giddiness)
			{
				float costTime = Time.realtimeSinceStartup - curBuff._startTime;
				if (costTime > curBuff._baseInfo._time * 2f)
				{
					Debuger.Log("clean freeze buff:" + curBuff._baseInfo._name + "   " + curBuff._baseInfo._id);
					removeList.Add(curBuff);
				}
			}
		}
		foreach(var buff in removeList)
		{
			_buffList.Remove(buff);
		}
	}
	/// <summary>
	/// Invisible or already silenced units are left as they are. Nothing in this class reads the
	/// flag except GetSilent.
	/// </summary>
	public void StartSilent()
	{
		if (_invisible || _isSilent)
		{
			return;
		}
		_isSilent = true;
	}
	public void EndSilent()
	{
		_isSilent = false;
	}
	//根据生命值来确定士兵的个数
	private void UpdateProgressHP()
	{
		if (_headTitleBar != null)
		{
			_headTitleBar._slider.value = _curHP / MaxHP;
		}
		AutoArmyDie();
	}
	private void UpdateProgressMorale()
	{
		_headTitleBar._morale.fillAmount = _moraleValue;
	}
	
	//自动死亡士兵 将部分士兵的释放以后剩余的作为参考的士兵数
	private void AutoArmyDie()
	{
		int count = (int)(_curHP * _armyCount / MaxHP);
		while (_armyList.Count > count + 1)
		{
			if (_armyList.Count <= 0)
			{
				break;
			}
			int index = _armyList.Count / 2;
			ArmyManage army = _armyList[index];
			_armyList.Remove(army);
			army.SetNextStatus(ArmyStatus.ARMY_STATUS_DIE);
		}
	}
	
	/// <summary>
	/// Only a move that ends while in MOVE moves on, after a zero-second wait, to the stored next
	/// status.
	/// </summary>
	private void MoveFinishDelegate(Transform target)
	{
		if (_status == GeneralStatus.GENERAL_STATUS_MOVE)
		{
			StartCoroutine(FinishStatus(0f));
		}
	}
	private void PlayAniEffect(string aniName)
	{
		//播放动画时播放特效
		if (_animator == null || _pgAni == null)
		{
			return;
		}
		PGAni.PGAniClip clip = _pgAni.GetClip(aniName);
		if (clip == null)
		{
			return;
		}
		bool cancelOnPause = false;
		if (aniName == "attack1" || aniName == "attack2")
		{
			cancelOnPause = true;
		}
		foreach (PGAni.PGAniEvent evt in clip._list)
		{
			if (evt._type == WiEffectType.F_MODEL)
			{
				PlayAniEffectDelay(evt._effectPath, evt._enumType, evt._time, cancelOnPause);
			}
			if (aniName == "attack1" || aniName == "attack2")
			{
				if (_targetGeneral != null)
				{
					if (evt._type == WiEffectType.T_WORD)
					{ 
						_targetGeneral.ReleaseAttackDropHp(_battleUnitId, evt._time);
					}
					else if (evt._type == WiEffectType.T_EFFECT)
					{
						_targetGeneral.PlayBeAttackDelay(evt._effectPath, evt._time, GetBeAttackSoundPath());
					}
					else if (evt._type == WiEffectType.S_BULLET_L || evt._type == WiEffectType.S_BULLET_P || evt._type == WiEffectType.S_BULLET_P2)
					{
						if (!string.IsNullOrEmpty(evt._effectPath))
						{
							// Bullets fly from the attacker's configured node to the target's body
							// node.
							RoleNode hitNode = TargetGeneral.GetRoleNode((int)RoleNodeType.ROLE_NODE_BODY);
							RoleNode bornNode = GetRoleNode(evt._enumType);
							PlayBulletDelay(evt._effectPath, bornNode._tranform, evt._time, 0.35f, hitNode._tranform, evt._type, cancelOnPause);
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Picks a random hit sound by army type; other army types return an empty path, and PlayAudio
	/// then plays nothing.
	/// </summary>
	private string GetBeAttackSoundPath()
	{
		string str = string.Empty;
		switch (_armyType)
		{
			case ArmyType.ARMY_TYPE_GONG:
				int dice = UnityEngine.Random.Range(0, 2);
				if (dice == 0)
				{
					str = "/package_Sound_battle/M_War_Act6";
				}
				else
				{
					str = "/package_Sound_battle/M_War_Act5";                   
				}
				break;
			case ArmyType.ARMY_TYPE_QI:
				dice = UnityEngine.Random.Range(0, 3);
				if (dice == 0)
				{
					str = "/package_Sound_battle/M_War_Act4";
				}
				else if (dice == 1)
				{
					str = "/package_Sound_battle/M_War_Act1";
				}
				else
				{
					str = "/package_Sound_battle/M_War_Act2";
				}
				break;
			case ArmyType.ARMY_TYPE_QIANG:
				dice = UnityEngine.Random.Range(0, 3);
				if (dice == 0)
				{
					str = "/package_Sound_battle/M_War_Act3";
				}
				else if (dice == 1)
				{
					str = "/package_Sound_battle/M_War_Act1";
				}
				else
				{
					str = "/package_Sound_battle/M_War_Act2";
				}
				break;
		}
		return str;
	}
	/// <summary>
	/// Called by the model's event proxy; runs every event of the clip that has this index. In
	/// attack clips with a target, T_WORD releases this general's pending damage on the target at
	/// this point. T_EFFECT plays the target's hit reaction, bullet types fly to the target's body
	/// in 0.3 s, and SHAKE calls the shake delegate.
	/// </summary>
	private void OnAniEvent(string clipName, int i)
	{
		PGAni.PGAniClip clip = _pgAni.GetClip(clipName);
		if (clip == null)
		{
			return ;
		}
		foreach (PGAni.PGAniEvent evt in clip._list)
		{
			if (evt._index == i)
			{
				if (evt._type == WiEffectType.F_MODEL)
				{
					PlayEffectBase(evt._effectPath, evt._enumType);
				}
				if (clipName == "attack1" || clipName == "attack2")
				{
					if (_targetGeneral != null)
					{
						if (evt._type == WiEffectType.T_WORD)
						{ 
							_targetGeneral.ReleaseAttackDropHp(_battleUnitId, 0);
						}
						else if (evt._type == WiEffectType.T_EFFECT)
						{
							_targetGeneral.PlayBeAttackDelay(evt._effectPath, 0, GetBeAttackSoundPath());
						}
						else if (evt._type == WiEffectType.S_BULLET_L || evt._type == WiEffectType.S_BULLET_P || evt._type == WiEffectType.S_BULLET_P2)
						{
							if (!string.IsNullOrEmpty(evt._effectPath))
							{
								RoleNode hitNode = TargetGeneral.GetRoleNode((int)RoleNodeType.ROLE_NODE_BODY);
								RoleNode bornNode = GetRoleNode(evt._enumType);
								PlayBulletBase(evt._effectPath, bornNode._tranform, 0.30f, hitNode._tranform, evt._type);
							}
						}
						else if (evt._type == WiEffectType.SHAKE)
						{
							if (_shakeDel != null)
							{
								_shakeDel.Invoke();
							}
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Waits the given time first; with cancelOnPause, the effect is dropped if the unit is paused
	/// when the wait ends.
	/// </summary>
	public void PlayAniEffectDelay(string effectPath, int effectNode, float time, bool cancelOnPause = false)
	{
		StartCoroutine(PlayAniEffect(effectPath, effectNode, time, cancelOnPause));
	}
	private IEnumerator PlayAniEffect(string effectPath, int effectNode, float yieldTime, bool cancelOnPause = false)
	{
		yield return new WaitForSeconds(yieldTime);
		if (cancelOnPause)
		{
			if (_isPause)
			{
				yield break;
			}
		}
		PlayEffectBase(effectPath, effectNode);
	}
	//播放效果
	public EffectManage PlayTheEffect(string effectPath, RoleNodeType roleNode = RoleNodeType.ROLE_NODE_BODY)
	{
		return PlayEffectBase(effectPath, (int)roleNode);
	}
	
	/// <summary>
	/// FOOT_STAY effects stay where they were spawned, under the general's parent. Following nodes
	/// parent to the bone and cancel its world scale, so a lossy scale of 2 gives a local scale of
	/// 0.5. Others attach to the general at the node's position. Returns null for an empty path, a
	/// missing node or a failed load. The pooled object is released when its EffectManage finishes.
	/// </summary>
	public EffectManage PlayEffectBase(string effectPath, int effectNode)
	{
		if (!string.IsNullOrEmpty(effectPath))
		{
			RoleNode node = GetRoleNode(effectNode);
			if (node == null)
			{
				return null;
			}
			PreLoadResources.ResObjectItem resObj = PreLoadResources.Instance.GetObject(effectPath);
			if (resObj == null)
			{
				return null;
			}
			if (node._type == RoleNodeType.FOOT_STAY)
			{
				resObj._object.transform.parent = gameObject.transform.parent;
				resObj._object.transform.position = node._tranform.position;
				resObj._object.transform.eulerAngles = gameObject.transform.eulerAngles;

				resObj._object.transform.localScale = Vector3.one;
			}
			else if (node._follow)
			{
				resObj._object.transform.parent = node._tranform;
				resObj._object.transform.localPosition = Vector3.zero;
				resObj._object.transform.eulerAngles = Vector3.zero;
				Vector3 vLossyScale = node._tranform.lossyScale;
				resObj._object.transform.localScale = new Vector3(1 / vLossyScale.x, 1/ vLossyScale.y, 1/ vLossyScale.z);
			}
			else
			{
				resObj._object.transform.position = node._tranform.position;
				resObj._object.transform.parent = gameObject.transform;
				resObj._object.transform.localEulerAngles = new Vector3(0, 0, 0);
				resObj._object.transform.localScale = Vector3.one;
			}
			resObj._object.SetActive(true);
			NGUITools.SetLayer(resObj._object, gameObject.layer); 

			EffectManage em = resObj._object.GetComponent<EffectManage>();
			
			if (em != null)
			{
				em.Play(PlayEffectFinish, resObj._handle);
			}
			
			return em;
		}
		return null;
	}
	private void PlayEffectFinish(int handle)
	{
		PreLoadResources.Instance.RemoveObject(handle);
	}
	//抖动地面 失败时
	public void PlayShakeDelay(float time)
	{
		StartCoroutine(PlayShake(time));
	}
	/// <summary>
	/// Shakes the main camera, which must have a CameraFinger component.
	/// </summary>
	private IEnumerator PlayShake(float time)
	{
		yield return new WaitForSeconds(time);
		CameraFinger cf = Camera.main.gameObject.GetComponent<CameraFinger>();
		cf.ShakeCamera(3f, 0.25f, 0.01f);
	}
	//变色效果
	public void PlayColorDelay(float time, int color)
	{
		StartCoroutine(PlayColor(time, color));
	}
	
	/// <summary>
	/// Converts the packed int colour through NGUIMath and flashes it for one second with blinking
	/// on.
	/// </summary>
	private IEnumerator PlayColor(float time, int color)
	{
		yield return new WaitForSeconds(time);
		ChangeSkinColor(true, 1f, NGUIMath.IntToColor(color), true);
	}
	//子弹射击效果
	public void PlayBulletDelay(string bulletModel, Transform source, float flyDelay, float flyTime, Transform target, WiEffectType type, bool cancelOnPause = false)
	{
		StartCoroutine(PlayBullet(bulletModel, source, flyDelay, flyTime, target, type, cancelOnPause));
	}
	
	private IEnumerator PlayBullet(string bulletModel, Transform source, float flyDelay, float flyTime, Transform target, WiEffectType type, bool cancelOnPause = false)
	{
		yield return new WaitForSeconds(flyDelay);
		if (cancelOnPause)
		{
			if (_isPause)
			{
				yield break;
			}
		}
		PlayBulletBase(bulletModel, source, flyTime, target, type);
	}
	/// <summary>
	/// Speed is distance divided by flight time; 7 units in 0.35 s gives 20 units per second. Start
	/// and end points are fixed when the bullet fires. A null target means no bullet.
	/// </summary>
	private void PlayBulletBase(string bulletModel, Transform source, float flyTime, Transform target, WiEffectType type)
	{
		if (target == null)
		{
			return ;
		}
		PreLoadResources.ResObjectItem resObj = PreLoadResources.Instance.GetObject(bulletModel);
		if (resObj == null)
		{
			Debuger.Log(bulletModel + " load fail!");
			return ;
		}
		resObj._object.transform.position = source.position;
		resObj._object.transform.parent = gameObject.transform;
		resObj._object.transform.localEulerAngles = new Vector3(0, 0, 0);
		BulletManage bulletManage = resObj._object.GetComponent<BulletManage>();
		BulletInfo bulletInfo = new BulletInfo();
		bulletInfo._speed = Vector3.Distance(source.position, target.position) / flyTime;
		bulletInfo._source = source.position;
		bulletInfo._target = target.position;
		if (type == WiEffectType.S_BULLET_L)
		{
			bulletInfo._type = BulletType.BULLET_TYPE_PARALLEL;
		}
		else if (type == WiEffectType.S_BULLET_P)
		{
			bulletInfo._type = BulletType.BULLET_TYPE_PARABOLA;
		}
		else if (type == WiEffectType.S_BULLET_P2)
		{
			bulletInfo._type = BulletType.BULLET_TYPE_PARABOLA2;
		}
		if (bulletManage == null)
		{
			UnityEngine.Debug.LogError(name);
			return ;
		}
		bulletManage.OnFire(bulletInfo, PlayBulletFinish, resObj._handle);
	}
	private void PlayBulletFinish(int handle)
	{
		PreLoadResources.Instance.RemoveObject(handle);
	}
	
	//射击检测
	public bool IsInBornForwardRect(Vector3 p)
	{
		//左上
		int length = 100;
		Vector3 p11 = new Vector3(-_bornForward.z, 0f, _bornForward.x) * length + _myTransform.position;
		Vector3 p12 = new Vector3(_bornForward.z, 0f, -_bornForward.x) * length + _myTransform.position;
		Vector3 p21 = _bornForward * length + p11;
		Vector3 p22 = _bornForward * length + p12;
		return WSTools.IsInRect(p, p11, p12, p22, p21);
	}
	/// <summary>
	/// For turning routes, the length is the straight part plus the forward share of the turned
	/// leg. With 10 before the turn, 60 degrees and 20 after, that is 10 + 0.5 × 20 = 20.
	/// </summary>
	public bool IsInBornRect()
	{
		Vector3 p11, p12, p21, p22;
		float length = _armyInfo._pathForwardLength;
		if (_navigationType == TeamType.naturalArray || _navigationType == TeamType.advancedPike || _navigationType == TeamType.advancedArcher || _navigationType == TeamType.frontAttack)
		{
			if (_navigationType == TeamType.naturalArray)
			{
				length = _armyInfo._pathNormalLength;
			}
		}
		else
		{
			length = _armyInfo._pathLengthBeforeTurn + Mathf.Cos(_armyInfo._pathTurnAngle * Mathf.PI / 180f) * _armyInfo._pathTurnLength;
		}
		p11 = new Vector3(-_bornForward.z, 0f, _bornForward.x) * length + _bornPosition;
		p12 = new Vector3(_bornForward.z, 0f, -_bornForward.x) * length + _bornPosition;
		p21 = _bornForward * length + p11;
		p22 = _bornForward * length + p12;
		// Checks whether the unit is still inside a box centred on spawn, reaching length forward
		// and back and length to each side.
		Vector3 vt1 = p11 - _bornForward * length;
		Vector3 vt2 = p12 - _bornForward * length;
		return WSTools.IsInRect(_myTransform.position, p21, vt1, vt2, p22);
	}
	/// <summary>
	/// Marks the attacker's slots as reusable while keeping the attacker recorded on them.
	/// </summary>
	public void MarkAttackDirectionAsDirty(Transform source)
	{
		foreach (var attackPos in _attackDirectionPosList)
		{
			if (attackPos._source == source)
			{
				attackPos._isDirty = true;
			}
		}
	}
	/// <summary>
	/// Each attacker keeps one slot until it is marked dirty. New attackers get the free or dirty
	/// slot nearest them. When no slot is free, the direction toward this unit's own target is
	/// returned.
	/// </summary>
	public Vector3 GetAttackDirection(Transform source)
	{
		foreach (var attackPos in _attackDirectionPosList)
		{
			if (attackPos._source != null && attackPos._source == source && !attackPos._isDirty)
			{
				return attackPos._offset;
			}
		}
		List<GeneralManage.AttackDirectionPos> list = GetEmptyOrDirtyAttackDirections(source);
		if (list != null && list.Count > 0)
		{
			GeneralManage.AttackDirectionPos nearest = GetNearestAttackDirectionPosition(source, list);
			nearest._source = source;
			nearest._isDirty = false;
			return nearest._offset;
		}
		// With no free slot and no target of its own, this returns zero, so the attacker heads for
		// this unit's centre.
		if (_targetGeneral != null)
		{
			return (_targetGeneral.MyTransform.position - _myTransform.position).normalized;
		}
		return Vector3.zero;
	}
	private List<GeneralManage.AttackDirectionPos> GetEmptyOrDirtyAttackDirections(Transform source)
	{
		List<GeneralManage.AttackDirectionPos> list = new List<GeneralManage.AttackDirectionPos>();
		foreach (var attackPos in _attackDirectionPosList)
		{
			if (attackPos._source == null || attackPos._isDirty)
			{
				list.Add(attackPos);
			}
		}
		return list;
	}
	/// <summary>
	/// Ties keep the earlier slot in list order.
	/// </summary>
	private GeneralManage.AttackDirectionPos GetNearestAttackDirectionPosition(Transform source, List<GeneralManage.AttackDirectionPos> posList)
	{
		GeneralManage.AttackDirectionPos nearest = null;
		if (posList == null || posList.Count == 0)
		{
			return nearest;
		}
		nearest = posList[0];
		foreach (var candidate in posList)
		{
			if (candidate == nearest)
			{
				continue;
			}
			if (CompareAttackDirectionPos(candidate, nearest, source.position, _myTransform.position) > 0)
			{
				nearest = candidate;
			}
		}
		return nearest;
	}
	
	/// <summary>
	/// Returns 1 when slot a is closer to the source than slot b, -1 when it is farther, and 0 on a
	/// tie. A null a against a non-null b counts as closer. Slot points lie one unit from the
	/// owner's centre.
	/// </summary>
	public int CompareAttackDirectionPos(GeneralManage.AttackDirectionPos a, GeneralManage.AttackDirectionPos b, Vector3 sourcePos, Vector3 myPosTo)
	{
		if (a == null && b != null)
		{
			return 1;
		}
		if (b == null && a != null)
		{
			return -1;
		}
		Vector2 p1 = new Vector2(sourcePos.x, sourcePos.z);
		Vector3 slotPos = a._offset + myPosTo;
		Vector2 p2 = new Vector2(slotPos.x, slotPos.z);
		float sqrDistanceA = (p2 - p1).SqrMagnitude();
		slotPos = b._offset + myPosTo;
		Vector2 p3 = new Vector2(slotPos.x, slotPos.z);
		float sqrDistanceB = (p3 - p1).SqrMagnitude();
		if (sqrDistanceA > sqrDistanceB)
		{
			return -1;
		}
		if (sqrDistanceA < sqrDistanceB)
		{
			return 1;
		}
		return 0;
	}
	//播放技能特效
	public void PlaySkill(float scaleTime, BattleManageBase.OnDelegateWithGeneralManage delFinish, int skillId = 0)
	{
		StartCoroutine(PlaySkillCoroutine(scaleTime, delFinish, skillId));
	}
	/// <summary>
	/// Stops moving, waits a frame, switches to the outline material, and scales non-boss models to
	/// 1.5 before the skill clip and sound. After the scale time it clears _isPlayingSkill and
	/// calls delFinish. It then waits out the rest of the clip and restores scale and material. For
	/// a 2.5 s clip and a 0.8 s scale time, that happens about 2.5 s in.
	/// </summary>
	private IEnumerator PlaySkillCoroutine(float scaleTime, BattleManageBase.OnDelegateWithGeneralManage delFinish, int skillId = 0)
	{
		float aniSpeed = 1f;
		_actionMove.Stop();
		PlayAniClip("idle", _actionSpeed, true);
		SetEffectJiantou(false);
		yield return null;
		ChangeOutline(false, 0f);
		if (!IsBoss)//boss技能不进行放大
		{
			StartAnimScale(scaleTime, 1.5f);
		}
		Object skillAudioObj = GetAudioSkill(skillId);
		if (skillAudioObj != null)
		{
			SoundManage.PlaySound((AudioClip)skillAudioObj);
		}
		PlayAniClip(GetSkillAnimName(skillId), aniSpeed, true);
		yield return new WaitForSeconds(scaleTime);
		_isPlayingSkill = false;
		if (delFinish != null)
		{
			delFinish(this);
		}
		//播放完成后自动缩放为1
		//近战的伤害判定说是按照动画播完了，而后程序层面的实际结束调用其实不精确，那就在此处迭加上动画播完的剩余时间补偿。

		AnimatorStateInfo info = _animator.GetCurrentAnimatorStateInfo(0);
		yield return new WaitForSeconds(info.length / aniSpeed - scaleTime);
		ResetSkinShader();
		StartAnimScale(scaleTime, 1f);
	}
	//播放技能前摇并且将缩放大小
	public void PlayComboPreAnim(float scaleTime)
	{
		StartCoroutine(PlayComboPreAnimContinue(scaleTime));
	}

	/// <summary>
	/// Same preparation as a skill, but it holds the enlarged scale for the scale time plus one
	/// second before scaling back.
	/// </summary>
	public IEnumerator PlayComboPreAnimContinue(float scaleTime)
	{
		_actionMove.Stop();
		PlayAniClip("idle", _actionSpeed, true);
		SetEffectJiantou(false);
		yield return null;
		ChangeOutline(false, 0f);
		StartAnimScale(scaleTime, 1.5f);
		yield return new WaitForSeconds(scaleTime + 1f);
		ResetSkinShader();
		StartAnimScale(scaleTime, 1f);
	}
	//缩放比例
	public void StartAnimScale(float time = 0.5f, float scale = 1.5f)
	{
		Hashtable iArgs = new Hashtable();
		iArgs.Add("time", time);
		iArgs.Add("scale", Vector3.one * scale);
		iArgs.Add("delay", 0f);
		iArgs.Add("islocal", true);
		iArgs.Add("easetype", iTween.EaseType.easeOutQuad);
		iTween.ScaleTo(_generalModel, iArgs);
	}
	/// <summary>
	/// Run and idle only switch the isRun flag. Any other clip is played at once or cross-faded
	/// over 0.2 s. The speed applies to the whole animator.
	/// </summary>
	private void PlayAniClip(string clipName, float speed, bool immediate = false)
	{
		
		if (_animator == null)
		{
			return ;
		}
		_animator.speed = speed;
		if (clipName == "run")
		{
			_animator.SetBool("isRun", true);
		}
		else if (clipName == "idle")
		{
			_animator.SetBool("isRun", false);
		}
		else
		{
			if (immediate)
			{
				_animator.Play(clipName);
			}
			else
			{
				_animator.CrossFade(clipName, 0.2f);
			}
		}
	}
	private void StopAniClip(string clipName)
	{
		IDLE();
	}
	//播放动画
	private void Attack()
	{
		if(_isPlayingSkill || _status == GeneralStatus.GENERAL_STATUS_DIE)
		{
			return;
		}
		if (_lastGeneralAttackTime + 1f >= Time.realtimeSinceStartup)
		{
			return;
		}
		if (_targetGeneral == null || _targetGeneral.GetAttackDropHp(_battleUnitId) == null)
		{
			return;
		}
		AnimatorStateInfo info = _animator.GetCurrentAnimatorStateInfo(0);
		AnimatorStateInfo nextInfo = _animator.GetNextAnimatorStateInfo(0);
		if (!info.IsName("attack1") 
			&& !info.IsName("attack2") 
			&& !info.IsName("run") 
			&& !nextInfo.IsName("attack1")
			&& !nextInfo.IsName("attack2")
			&& !info.IsName("beAttack")
			&& !nextInfo.IsName("beAttack")
			&& !info.IsName("skill")
			&& !nextInfo.IsName("skill")
			&& !info.IsName("skill2")
			&& !nextInfo.IsName("skill2")
			&& !info.IsName("skill3")
			&& !nextInfo.IsName("skill3"))
		{
			_lastGeneralAttackTime = Time.realtimeSinceStartup;
			int dice = UnityEngine.Random.Range(0, 2);
			string clipName = string.Empty;
			if (dice == 0)
			{
				clipName = "attack1";
				PlaySound(GSoundType.ARMY_SOUND_ATTACK_1);
			}
			else
			{
				clipName = "attack2";
				PlaySound(GSoundType.ARMY_SOUND_ATTACK_2);
			}
			PlayAniClip(clipName, _actionSpeed);
			if (_targetGeneral != null)
			{
				_myTransform.LookAt(_targetGeneral.transform);
			}
			foreach (var army in _armyList)
			{
				army.ArmyAttack();
			}			
		}
	}
	/// <summary>
	/// The hit effect always plays, even on dead units. The reaction is skipped during a skill,
	/// death, stun or on bosses. If the unit is mid-attack, the reaction plays only 1 time in 5.
	/// </summary>
	public void BeAttack(string effectPath, string soundPath)
	{
		if (!string.IsNullOrEmpty(effectPath))
		{
			PlayTheEffect(effectPath);
		}
		if (_isPlayingSkill || _status == GeneralStatus.GENERAL_STATUS_DIE
			|| _isFreeze || IsBoss)
		{
			return;
		}
		AnimatorStateInfo info = _animator.GetCurrentAnimatorStateInfo(0);
		AnimatorStateInfo nextInfo = _animator.GetNextAnimatorStateInfo(0);
		if (!info.IsName("beAttack") && !nextInfo.IsName("beAttack") 
			&& !info.IsName("run") && !info.IsName("skill"))
		{
			bool canBeAttack = true;
			if (info.IsName("attack1") || info.IsName("attack2")
				|| nextInfo.IsName("attack1") || nextInfo.IsName("attack2"))
			{
				int dice = UnityEngine.Random.Range(0, 5);
				if (dice < 1)
				{
					canBeAttack = true;
				}
				else
				{
					canBeAttack = false;
				}
			}
			if (canBeAttack)
			{
				PlayAniClip("beAttack", _actionSpeed);
				foreach (var army in _armyList)
				{
					army.MainBeAttack();
				}
				PlayAudio(soundPath);
			}
		}
	}
	/// <summary>
	/// ARMY_TYPE_QIANG knocks the target's soldiers into the air and flashes it red. ARMY_TYPE_GONG
	/// outlines itself for a second and fires volleys. ARMY_TYPE_QI knocks the target's soldiers
	/// back and flashes it red.
	/// </summary>
	private void PlayArmyEffect()
	{
		switch (_armyType)
		{
			case ArmyType.ARMY_TYPE_QIANG:
				if (_targetGeneral != null)
				{
					_targetGeneral.HitFly(_myTransform.rotation);
					_targetGeneral.ChangeSkinColor(true, 1f, Color.red, true);
				}
				break;
			case ArmyType.ARMY_TYPE_GONG:
				ChangeOutline(true, 1f);
				ShootMultipleArrows();
				break;
			case ArmyType.ARMY_TYPE_QI:
				if (_targetGeneral != null)
				{
					_targetGeneral.HitBack(_myTransform.rotation);
					_targetGeneral.ChangeSkinColor(true, 1f, Color.red, true);
				}
				break;
		}
	}
	public void ShootMultipleArrows()
	{
		foreach (var army in _armyList)
		{
			army.ShootMultipleArrows();
		}
	}
	/// <summary>
	/// Each soldier gets the attacker's rotation plus a random yaw of 180 to 360 degrees.
	/// </summary>
	public void HitFly(Quaternion attackerRotation, bool hasAttacker = true)
	{
		if (_status == GeneralStatus.GENERAL_STATUS_DIE || _isPause)
		{
			return ;
		}
		foreach (var army in _armyList)
		{
			float rotationY = UnityEngine.Random.Range(180f, 360f);
			Quaternion quat = attackerRotation * Quaternion.Euler(0f, rotationY, 0f);
			army.PlayHitFly(quat, hasAttacker);
		}
	}
	public void HitBack(Quaternion attackerRotation, bool hasAttacker = true)
	{
		if (_status == GeneralStatus.GENERAL_STATUS_DIE || _isPause)
		{
			return ;
		}
		if (_armyList.Count <= 0)
		{
			return ;
		}
		foreach (var army in _armyList)
		{
			float rotationY = UnityEngine.Random.Range(180f, 360f);
			Quaternion quat = attackerRotation * Quaternion.Euler(0f, rotationY, 0f);
			army.PlayHitBack(quat, hasAttacker);
		}
	}
	public void HitUp()
	{
		if (_status == GeneralStatus.GENERAL_STATUS_DIE || _isPause)
		{
			return ;
		}
		foreach (var army in _armyList)
		{
			army.PlayHitUp();
		}
	}
	public void PlayHitBackDelay(float time, Quaternion quat, bool hasAttacker = true)
	{
		StartCoroutine(PlayHitBack(time, quat, hasAttacker));
	}
	private IEnumerator PlayHitBack(float time, Quaternion quat, bool hasAttacker = true)
	{
		yield return new WaitForSeconds(time);
		HitBack(quat, hasAttacker);
	}
	public void PlayHitFlyDelay(float time, Quaternion quat, bool hasAttacker = true)
	{
		StartCoroutine(PlayHitFly(time, quat, hasAttacker));
	}
	private IEnumerator PlayHitFly(float time, Quaternion quat, bool hasAttacker = true)
	{
		yield return new WaitForSeconds(time);
		HitFly(quat, hasAttacker);
	}
	public void PlayHitUpDelay(float time)
	{
		StartCoroutine(PlayHitUp(time));
	}
	private IEnumerator PlayHitUp(float time)
	{
		yield return new WaitForSeconds(time);
		HitUp();
	}
	/// <summary>
	/// Only the first switch away from another material notifies the soldiers; repeat calls just
	/// update colour and blink. A new auto-reset replaces a pending one, so calls at 0 s and 0.6 s
	/// with t = 1 reset at 1.6 s.
	/// </summary>
	public void ChangeSkinColor(bool autoReset, float t, Color c, bool blink = false)
	{
		if (_skinRender == null)
		{
			return;
		}
		if (_skinRender.sharedMaterial != _colorShader)
		{
			_skinRender.sharedMaterial = _outlineShader;
			foreach (var army in _armyList)
			{
				army.ChangeSkinColor(c, blink);
			}
		}
		_skinRender.sharedMaterial = _colorShader;
		_skinRender.sharedMaterial.SetColor("_Color", c);
		if (blink)
		{
			_skinRender.sharedMaterial.SetFloat("_sliderValue", 0.1f);
		}
		else
		{
			_skinRender.sharedMaterial.SetFloat("_sliderValue", 0f);
		}
		if (autoReset && t > 0f)
		{
			CancelInvoke("ResetSkinShader");
			Invoke("ResetSkinShader", t);
		}
	}
	
	/// <summary>
	/// Soldiers are told only when the material actually changes. The auto-reset works as in
	/// ChangeSkinColor.
	/// </summary>
	public void ChangeOutline(bool autoReset = false, float t = 0)
	{
		if (_skinRender == null)
			return;
		if (_skinRender.sharedMaterial != _outlineShader)
		{
			_skinRender.sharedMaterial = _outlineShader;
			_skinRender.sharedMaterial.SetColor("_Color", Color.white);
			_skinRender.sharedMaterial.SetFloat("_sliderValue", 1f);
			foreach (var army in _armyList)
			{
				army.ChangeOutline();
			}
		}
		if (autoReset && t > 0f)
		{
			CancelInvoke("ResetSkinShader");
			Invoke("ResetSkinShader", t);
		}
	}
	/// <summary>
	/// Also triggered through Invoke by its string name, so renaming it would silently stop the
	/// timed resets.
	/// </summary>
	public void ResetSkinShader()
	{
		if (_skinRender != null)
		{
			_skinRender.sharedMaterial = _originalShader;
		}
		foreach (var army in _armyList)
		{
			army.ResetSkinShader();
		}
	}
	/// <summary>
	/// Moves the model, HP bar, the bar's parent and every soldier to the given layer.
	/// </summary>
	public void SetTeamLayer(int layer)
	{
		NGUITools.SetLayer(_generalModel, layer);
		NGUITools.SetLayer(_headTitleBar.gameObject, layer);
		_headTitleBar.transform.parent.gameObject.layer = layer;
		foreach (var army in _armyList)
		{
			NGUITools.SetLayer(army.gameObject, layer);
		}
	}
	public enum GSoundType
	{
		ARMY_SOUND_IDLE = 1,
		ARMY_SOUND_DIE,
		ARMY_SOUND_RUN,
		ARMY_SOUND_ATTACK_1,
		ARMY_SOUND_ATTACK_2,
		ARMY_SOUND_UNATTACK
	}
	/// <summary>
	/// _source is the attacker that claimed the slot. _isDirty lets GetAttackDirection hand the
	/// slot to another attacker.
	/// </summary>
	public class AttackDirectionPos
	{
		public Transform _source;
		public Vector3 _offset;
		public bool _isDirty;
	}
	public class AttackDropHp
	{
		public long _attackerId;
		public int _dropHp;
		public float _time;
		public int _talentId;
	}
	/// <summary>
	/// Death plays its clip at half volume and running starts the looping source. The attack types
	/// and any other type play nothing here.
	/// </summary>
	public void PlaySound(GSoundType soundType)
	{
		if (soundType == GSoundType.ARMY_SOUND_ATTACK_1)
		{
		}
		else if (soundType == GSoundType.ARMY_SOUND_ATTACK_2)
		{
		}
		else if (soundType == GSoundType.ARMY_SOUND_DIE)
		{
			SoundManage.PlaySound((AudioClip)_audioDie, 0.5f);
		}
		else if (soundType == GSoundType.ARMY_SOUND_RUN)
		{
			SoundManage.PlayAudioSource(_audioSource);
		}
	}
	/// <summary>
	/// Run and death clip paths depend on army type and gender; other army types leave both paths
	/// empty. The added source loops the run clip at 0.6 volume with linear rolloff.
	/// </summary>
	public void InitAudioSource()
	{
		string strPathRun = string.Empty;
		string strPathDie = string.Empty;
		switch (_armyType)
		{
			case ArmyType.ARMY_TYPE_GONG:
				strPathRun = "/package_Sound_battle/M_War_Run1";
				if (GeneralInfoBase._gender == GeneralGender.MALE)
				{
					strPathDie = "/package_Sound_battle/M_Attack_m_Dead1";
				}
				else
				{
					strPathDie = "/package_Sound_battle/M_Attack_f_Dead1";
				}
				break;
			case ArmyType.ARMY_TYPE_QIANG:
				strPathRun = "/package_Sound_battle/M_War_Run1";
				if (GeneralInfoBase._gender == GeneralGender.MALE)
				{
					strPathDie = "/package_Sound_battle/M_Attack_m_Dead2";
				}
				else
				{
					strPathDie = "/package_Sound_battle/M_Attack_f_Dead2";
				}
				break;
			case ArmyType.ARMY_TYPE_QI:
				strPathRun = "/package_Sound_battle/M_War_Run2";
				if (GeneralInfoBase._gender == GeneralGender.MALE)
				{
					strPathDie = "/package_Sound_battle/M_Attack_m_Dead2";
				}
				else
				{
					strPathDie = "/package_Sound_battle/M_Attack_f_Dead2";
				}
				break;
		}
		_audioRun = (AudioClip)PGResouceManage.Instance.InstantiateRes(strPathRun, ".mp3", typeof(AudioClip), true);
		_audioDie = (AudioClip)PGResouceManage.Instance.InstantiateRes(strPathDie, ".mp3", typeof(AudioClip), true);
		_audioSource = gameObject.AddComponent<AudioSource>();
		_audioSource.playOnAwake = false;
		_audioSource.loop = true;
		_audioSource.clip = (AudioClip)_audioRun;
		_audioSource.volume = 0.6f;
		_audioSource.rolloffMode = AudioRolloffMode.Linear;
	}
	/// <summary>
	/// Loads, plays and then releases the clip once its length has passed; empty paths do nothing.
	/// </summary>
	protected void PlayAudio(string path)
	{
		if (string.IsNullOrEmpty(path))
		{
			return;
		}
		Object obj = PGResouceManage.Instance.InstantiateRes(path, ".mp3", typeof(AudioClip), true);
		AudioClip clip = (AudioClip)obj;
		SoundManage.PlaySound(clip);
		PGResouceManage.Instance.DestroyRes(obj, clip.length);
	}
	
	public void ShowSkillCircle(float radius, Color color)
	{
		_areaCircleSkill.Init(radius, color, false);
	}
	public void HideSkillCircle()
	{
		_areaCircleSkill.Enabled(false);
	}
	public bool IsSkillCircleShow()
	{
		return _areaCircleSkill.IsVisible();
	}
	
	public void ShowHeadSign()
	{
		if (_headSign != null)
		{
			_headSign.SetActive(true);
		}
	}
	public void HideHeadSign()
	{
		if (_headSign != null)
		{
			_headSign.SetActive(false);
		}
	}
	private bool isEnemy()
	{
		if (_battleGeneralType == BattleGeneralType.BATTLE_GENERAL_ENEMY_AI || _battleGeneralType == BattleGeneralType.BATTLE_GENERAL_ENEMY_REAL)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
}
