/*
 * Runs the city hub scene: Start launches Init, which resolves the current city, builds or reuses
 * the HUD and player-data panels, spawns NPCs, gates and the stage entry, then asks the server to
 * put the player into the room. The server's own-role CMD_ROLE_INTO_ROOM reply creates the local
 * character and calls InitFinish, which starts the repeating UpdateGame tick for proximity
 * triggers and position sync. Touch, joystick and server messages all pass through guards on
 * _running, the main camera's enabled state and the player's existence. OpenPage and
 * ClosePageCallback keep Game._windowCount in step, and the HUD, joystick and chat return only
 * when that count falls back to zero. Sub-scenes such as formation, explore and the mines hide the
 * city by disabling the camera, and CloseInsideSceneBack with InitBackTexture restores it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 此类干活的程序
/// </summary>
public class RPGManage : FingerEvent {

	/// <summary>
	/// The local character. It stays null until InitPlayer runs on the server's own-role room
	/// reply. MissionClick, EndAutoRouting and the touch handlers past their guards use it
	/// directly, so they rely on that reply having arrived.
	/// </summary>
	public RPGPlayerManage _player;//player本身
	/// <summary>
	/// Added to Camera.main the first time UpdateCameraImmediate finds it missing. LookAtNPC
	/// retargets it for an NPC close-up, SwitchSceneArea changes its framing per area, and
	/// UpdateCameraImmediate restores the default follow.
	/// </summary>
	private FollowAtCamera _followCamera;//跟进摄像头
	/// <summary>
	/// Tap-marker effect loaded once at the end of Init. It is null until that load completes, so
	/// every method that moves it checks for null first.
	/// </summary>
	private GameObject _fingerClickObj;
	private UIBattleFormation _uiBattleFormation;
	private UIExplore _uiExplore;
	public RPGManageUIScript _rpgManageUIScript;

	/// <summary>
	/// Major city entry for the player's current city. When the lookup returns null, Init stops at
	/// once and none of the scene, UI or network setup below it runs.
	/// </summary>
	private WSRpgCityInfo _rpgCityInfo;
	/// <summary>
	/// Filled once by InitNPC. goToMissionNpc, ClickNpcGuide and SetGuideUI search it by NPC id.
	/// </summary>
	public System.Collections.Generic.List<RPGNPCManage> _npcList = new System.Collections.Generic.List<RPGNPCManage>();
	/// <summary>
	/// Other players in the room. AddOtherPlayer refuses any roleId already present, so each roleId
	/// appears at most once. FindOtherPlayer searches it linearly.
	/// </summary>
	private System.Collections.Generic.List<RPGPlayerManage> _otherPlayerList = new System.Collections.Generic.List<RPGPlayerManage>();
	/// <summary>
	/// Set by goToMissionNpc when the talk target is in this city. UpdateGame measures distance to
	/// it, and the TALK branch of MissionClick clears it after the talk starts.
	/// </summary>
	private RPGNPCManage _missionNpcManage;
	/// <summary>
	/// NPC the current guide step sends the player to. ClickNpcGuide sets it, and UpdateGame clears
	/// it when the player arrives. While it is set, UpdateGame skips the sky-ladder and mission-NPC
	/// checks.
	/// </summary>
	private RPGNPCManage _guideNpcManage;
	/// <summary>
	/// Battle stage entry created by InitSpecialPos. Its _radius sets the trigger distance used by
	/// CorrectPlayerPos and UpdateGame.
	/// </summary>
	private CityStageEntryManage _stageEntryManage;
	private CityGateManage _gate1Manage;
	private CityGateManage _gate2Manage;

	/// <summary>
	/// Edge-trigger flag for the stage entry. UpdateGame acts only when it goes from false to true
	/// and resets it once the player leaves the radius, so one visit opens the stage UI once.
	/// </summary>
	private bool _standInStageEntry;						//是否站在出入口
	/// <summary>
	/// Recomputed on every UpdateGame tick while the main mission is a TALK mission. MissionClick
	/// reads it to choose between talking now and walking to the NPC.
	/// </summary>
	private bool _standInMissionNPC;						//是否站在任务npc处
	private GameObject _playerTitlePanel;					//人物头顶信息容器
	private GameObject _npcTitlePanel;						//npc头顶信息容器
	public UIPlayerData _playerDataScript;

	/// <summary>
	/// InitNPC picks these two by NPC type. If a city had several NPCs of one type, the last one in
	/// the list would win.
	/// </summary>
	private RPGNPCManage _skyLadderManage;
	private RPGNPCManage _blackMarket;
	/// <summary>
	/// Most recent army panel, from OpenPage(Army) or OpenArmy. SetArmyModelDisplay hides its card
	/// models while popups such as VIP, money tree or message boxes are up.
	/// </summary>
	private UIArmyManage _armyManage;
	private UIHelpPanel _helpPanel;
	/// <summary>
	/// Horizontal plane at y = 0 through the origin. Touch positions are projected onto it to get
	/// world move targets, so targets always have height 0.
	/// </summary>
	private Plane _plane = new Plane(Vector3.up, Vector3.zero);
	public Vector3 _planeCenter = Vector3.zero;
	public Vector3 _planeSize = new Vector3(100, 0 , 120);
	/// <summary>
	/// Frame stagger passed to AddOtherPlayer as framCount. InitOtherRole gives the n-th role n *
	/// 5, so the first three get 0, 5 and 10.
	/// </summary>
	private int _nInterval = 5;
	/// <summary>
	/// Scene lightmaps cached after Init's first frame. InitBackTexture writes them back after a
	/// sub-scene has replaced them.
	/// </summary>
	private LightmapData[] _lightMapData;
	/// <summary>
	/// Set in OnFingerDown when the touch lands on an NPC, player, boss or the layer-20 object. Up,
	/// long-press, drag and pinch then ignore the gesture, so tapping an NPC does not also walk
	/// there. It resets at the next finger down.
	/// </summary>
	private bool _isFingerEventIntercepted = false;
	private UIFirstChargePanel _firstChargePanel;
	private GameObject _noticeUI;
    public UIJadePanel _jadeUI;
	private RPGArenaFirst _arenaFirst;
	private List<RPGBossManage> _wildBossList = new List<RPGBossManage>();
	private Camera _mainCamera;
	/// <summary>
	/// False until Init has finished its synchronous setup, and false again after
	/// DirectStartBattle. While false, every input handler and OnReceiveEvent return at once.
	/// </summary>
	private bool _running = false;
	/// <summary>
	/// True while a page opened through OpenPage is showing. It blocks MissionClick and the sky
	/// ladder's automatic open. ClosePageCallback clears it once no counted window remains.
	/// </summary>
	bool _LookAtPage = false;
	/// <summary>
	/// Last auto-route target. MissionClick and GoToSkyLadder record it before any early exit, so
	/// ClosePageCallback can resume the route after the page closes. OpenPage resets it to None.
	/// </summary>
	NavTarget _navTarget;
	/// <summary>
	/// This flag and the next block a second VIP or money-tree page while one is open. OpenPage
	/// sets them and ClosePageCallback clears them.
	/// </summary>
	bool _isVipOpen = false;
	bool _isMoneyTreeOpen = false;
	/// <summary>
	/// True while the on-screen joystick is held. SetJoystickMoveState sets it two frames after the
	/// joystick starts or stops, and while it is true the touch move handlers do nothing.
	/// </summary>
	bool _onMove = false;
	MapWorldMine _worldMine;
	MapSociatyMine _societyMine;
	/// <summary>
	/// Keeps a second buy-strength box from opening. CloseBuyStrengthCallback clears it when the
	/// box closes.
	/// </summary>
	bool _isBuyingStrength = false;

	/// <summary>
	/// Init has to run as a coroutine because it yields for a frame and for async resource loads.
	/// </summary>
	private void Start(){

		StartCoroutine(Init ());
	}

	/// <summary>
	/// The joystick is reset on both show and hide, so its state is reset whether it is being shown
	/// or hidden.
	/// </summary>
	public void Joystick(bool b){
		
		NGUITools.SetActive(_rpgManageUIScript._joystick.gameObject, b);
		_rpgManageUIScript._joystick.Reset();

	}

	/// <summary>
	/// Ignores the local role and any roleId already tracked. A ray from height 10 straight down,
	/// 12 units long, against the MeshCollider layer snaps the new character onto ground between y
	/// = 10 and y = -2. A negative hit is clamped to 0: ground found at -0.4 puts the character at
	/// 0. With no hit the server position at y = 0 is kept.
	/// </summary>
	private void AddOtherPlayer(ixteTro.OtherRoleMoveInfo info, Vector3 pos, Vector3 direction, ixteTro.RoleMoveType mt = ixteTro.RoleMoveType.roleStop, int framCount = 5){
		
		if(info.role.roleId == Game.getGame()._roleID){
			return;
		}
		if(FindOtherPlayer(info.role.roleId)){//判断是否已经存在已它的角色
			return;
		}

		GameObject obj = new GameObject();
		obj.name = info.role.roleName;
		obj.layer = LayerMask.NameToLayer("army");
		obj.transform.localScale = Vector3.one;
		obj.transform.position = pos;

		Vector3 startPosition = new Vector3(pos.x, 10, pos.z);
		Vector3 direct = Vector3.down;
		int mask = LayerMask.GetMask("MeshCollider");
		RaycastHit hit;
		if(Physics.Raycast(startPosition, direct, out hit, 12, mask)){
			Vector3 npcPos = hit.point;
			if (npcPos.y < 0) {
				npcPos.y = 0;
			}
			
			obj.transform.position = npcPos;
		}

		RPGPlayerManage manage = obj.AddComponent<RPGPlayerManage>();
		manage.init (info, _playerTitlePanel, framCount);
		// A role that is already moving is put back at the server position and sent toward a point
		// 1000 units along its heading. It keeps walking until a CMD_ROLE_MOVE or
		// CMD_ROLE_MOVE_STOP message redirects it.
		if (mt == ixteTro.RoleMoveType.roleMove) {
			manage._myTransform.position = pos;
			manage.Move(pos + direction * 1000, Game.getGame()._config._RPGPlayerMoveSpeed);
		}
		_otherPlayerList.Add(manage);
	}

	/// <summary>
	/// Takes the entry out of the list before calling Remove on it, so later lookups by that roleId
	/// return null. An unknown roleId does nothing.
	/// </summary>
	private void RemoveOtherPlayer(long roleId){
		RPGPlayerManage info = FindOtherPlayer (roleId);
		if (info != null) {
			_otherPlayerList.Remove (info);
			info.Remove ();
		}
	}

	/// <summary>
	/// Linear search by PlayerId that returns null on a miss. Callers at 76 and 2622 test the
	/// result directly as a bool through Unity's object conversion.
	/// </summary>
	private RPGPlayerManage FindOtherPlayer(long roleId){
		foreach (RPGPlayerManage info in _otherPlayerList) {
			if (info.PlayerId == roleId) {
				return info;
			}
		}
		return null;
	}

	private IEnumerator Init(){

		// The major city is resolved from the player's stored city id. Everything below, including
		// InitNPC and InitSpecialPos, depends on it.
		_rpgCityInfo = Game.getGame()._wsrpgCityInfoContainer.getMajorCityInfo(Game.getGame()._playerInfo._rpgCity);
		if (_rpgCityInfo == null) {
			yield break;
		}

		// Registering this instance with chat and the game object is what lets chat and game code
		// call back into this scene.
		ChatManage.Instance._rpgDelegate = this;
		if(Game.getGame()._windowCount <= 0) {

			ChatManage.Instance.OpenSmallChatView();
		}

		// Loading progress is advanced as a fraction of this scene's share of the bar. With
		// CurProgress 0.2 and a step of 0.5, the calls below report 0.25, 0.35, 0.4, 0.45, 0.5,
		// 0.55 and finally 0.6.
		float curProgress = Loading.Instance.CurProgress;
		float nextProgress = GameProgress.GetStep(GameProgress.GameProgressStep.Step_rpg);

		Loading.Instance.UpdateLoadProgress(curProgress + 0.1f * nextProgress);
		
		Game.getGame()._rpgDelegate = this;
		GameObject prefab = null;
		GameObject obj = null;
		// If UIRootManage already holds an RPGManage page, that page is reused instead of
		// instantiating the prefab again. Only a newly created panel gets Init(). Both paths are
		// then rebound to this instance.
		UIRootManage.ResetViewInfo viewInfo = UIRootManage.GetChild(UIPageName.RPGManage);
		if(viewInfo == null){

			prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/RPG/RPGManageUIPanel", ".prefab", typeof(GameObject));
			obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.RPGManage);
			_rpgManageUIScript = obj.GetComponent<RPGManageUIScript>();
			_rpgManageUIScript.Init();
		} else {

			obj = viewInfo._obj;
			_rpgManageUIScript = obj.GetComponent("RPGManageUIScript") as RPGManageUIScript;
		}
		
		_rpgManageUIScript.SetRpgManage(this);
		_rpgManageUIScript.updateMissionUI();
		_rpgManageUIScript.updateCityName(_rpgCityInfo._name);
		_rpgManageUIScript.updateHeadUI();
		// Joystick start and move are routed to OnYSJoystickStart and OnYSJoystickMove, which
		// drive the local character.
		_rpgManageUIScript._joystick.SetDelegate(OnYSJoystickStart, OnYSJoystickMove);

		Loading.Instance.UpdateLoadProgress(curProgress + 0.3f * nextProgress);
		// Player-data panel, reused the same way. It is registered as UI_TYPE_MONEY, and its
		// init(this) ties it to this manager.
		viewInfo = UIRootManage.GetChild(UIPageName.PlayerData);
		if(viewInfo == null){
			
			prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/RPG/UIPlayerDataPanel", ".prefab", typeof(GameObject));
			obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_MONEY, UIPageName.PlayerData);
		} else {
			
			obj = viewInfo._obj;
		}
		_playerDataScript = obj.GetComponent<UIPlayerData>();
		_playerDataScript.init(this);
		_playerDataScript.UpdateInfo();

		Loading.Instance.UpdateLoadProgress(curProgress + 0.4f * nextProgress);

		Loading.Instance.UpdateLoadProgress(curProgress + 0.5f * nextProgress);
		
		// A notice panel is created on every Init, on the top anchor with page type None.
		// HideRPGSence and CloseInsideSceneBack toggle it.
		prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/public/UINewNoticePanel", ".prefab", typeof(GameObject));
		_noticeUI = UIRootManage.AddChild(UIRootManage.Instance._anchorTop.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
		UINewNoticePanel newNotice = _noticeUI.GetComponent("UINewNoticePanel") as UINewNoticePanel;
		newNotice.Init(NoticeType.Common, -180);

		Loading.Instance.UpdateLoadProgress(curProgress + 0.6f * nextProgress);
		
		// Title containers carry UIPanel components. The army-layer one holds player and arena
		// titles, and the npc-layer one holds NPC and boss titles. Both must exist before InitNPC,
		// AddOtherPlayer and AddWildBoss pass them on.
		obj = new GameObject();
		obj.name = "PlayerTitleList";
		obj.AddComponent<UIPanel>();
		obj.layer = LayerMask.NameToLayer("army");
		obj.transform.position = Vector3.zero;
		_playerTitlePanel = obj;
		
		obj = new GameObject();
		obj.name = "NPCTitleList";
		obj.AddComponent<UIPanel>();
		obj.layer = LayerMask.NameToLayer("npc");
		obj.transform.position = Vector3.zero;
		_npcTitlePanel = obj;

		InitNPC();
		InitSpecialPos();
		
		// Physics collisions between the npc and army layers are turned off, so characters walk
		// through NPC capsules. Raycasts ignore this setting, so OnFingerDown still hits those
		// capsules.
		Physics.IgnoreLayerCollision (LayerMask.NameToLayer("npc"), LayerMask.NameToLayer("army"));

		Loading.Instance.UpdateLoadProgress(curProgress + 0.7f * nextProgress);
		_mainCamera = Camera.main;
		_LookAtPage = false;

		UIRootManage.Instance.SetViewStatus(true);

		// Rendering resumes with SetViewStatus(true). Page rebinding, the lightmap cache and the
		// red-dot requests run one frame later.
		yield return null;

		RefreshView();
		// These lightmaps are what InitBackTexture restores after formation, explore or mine
		// scenes.
		_lightMapData = LightmapSettings.lightmaps;
		CheckPageTagIconState();

		if(Game.getGame()._windowCount <= 0) {

			Joystick(true);
		}

		// The local character is not created here. The server's CMD_ROLE_INTO_ROOM reply for our
		// own roleId triggers InitPlayer and then InitFinish.
		Game.getGame().SendRequestPlayerIntoRoom();

		// _running is set in the same frame as the room request, before any yield. Without it,
		// OnReceiveEvent would drop the room reply and the character would never be created.
		_running = true;

		InitTimeActivity();

		Loading.Instance.UpdateLoadProgress(curProgress + 0.8f * nextProgress);
		// The tap marker loads only when missing. Arena setup starts afterwards as its own
		// coroutine and is not awaited.
		if (_fingerClickObj == null) {
			PGResultObject refObj = new PGResultObject();
			yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refObj, "/package_Effect_diandi/Prefabs/diandi", ".prefab", typeof(GameObject), true));
			
			_fingerClickObj = (GameObject)refObj.Obj;
		}
		StartCoroutine(InitArenaFirst());
	}

	/// <summary>
	/// Builds a holder at a fixed pose with scale 3 and loads the prefab asynchronously. The prefab
	/// is then parented under the holder with identity local transform, so the holder's pose and
	/// scale apply. Arena titles go into the player-title panel.
	/// </summary>
	private IEnumerator InitArenaFirst()
	{
		GameObject obj = new GameObject();
		obj.name = "DiaoXiangTaiZi";
		obj.transform.position = new Vector3(0.93f, 1.76f, -1.92f);
		obj.transform.eulerAngles = new Vector3(-90, 90, 0);
		obj.transform.localScale = new Vector3(3, 3, 3);

		PGResultObject refRes = new PGResultObject();
		yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes, "/package_map_RPG/Prefab/diaoxiangtaizi", ".prefab", typeof(GameObject), true));
		GameObject taizi = (GameObject)refRes.Obj;
		taizi.transform.parent = obj.transform;
		taizi.transform.localPosition = Vector3.zero;
		taizi.transform.localScale = Vector3.one;
		taizi.transform.localRotation = Quaternion.identity;

		_arenaFirst = taizi.GetComponent<RPGArenaFirst>();
		_arenaFirst.Init(_playerTitlePanel);
	}

	/// <summary>
	/// Does nothing when the HUD script is missing. When the client config's check flag is set, it
	/// hides the reward button and returns before any activity request and before wild bosses are
	/// spawned.
	/// </summary>
	private void InitTimeActivity() {

		if (_rpgManageUIScript == null) 
		{
			return;
		}

		_rpgManageUIScript.HideAllTimeActivity();

		if (LCClientConfig.Instance._clientConfig._isAppleCheck) 
		{
			NGUITools.SetActive (_rpgManageUIScript._btnReward, false);
			return;
		}

		Game.getGame().SendActivityOnlineCheck();

		// On the first entry per session, init requests are sent, and their ACTIVITY_*_INIT
		// replies show the buttons. On later entries, the buttons are set straight from cached
		// activity info.
		if(Game.getGame()._firstTimeInRpg){
			
			Game.getGame().SendActivitySevenInit();
			Game.getGame().SendActivityGiftInit();
			Game.getGame().SendActivityVipGiftInit();

			Game.getGame()._firstTimeInRpg = false;
		} else {
			PlayerInfo pinfo = Game.getGame()._playerInfo;
			PGActivityManage pga = pinfo._activityInfo;
			
			_rpgManageUIScript.ShowOneRewardBtn(_rpgManageUIScript._btnGift, pga._giftInfo != null);
			_rpgManageUIScript.ShowOneRewardBtn(_rpgManageUIScript._btnVipGift, pga._vipGiftInfo != null);
            _rpgManageUIScript.ShowOneTimeActivity(_rpgManageUIScript._btnSeven, pga._sevenInfo != null);
		}
		
		// Wild bosses already known to the player's group are spawned on every entry, except on
		// the early-return path above.
		PlayerInfo p = Game.getGame()._playerInfo;
		AddWildBoss(p._group.GetWildBossList());
	}

	/// <summary>
	/// Insert-or-update by boss uniqueId. A boss already on the map only has its model refreshed,
	/// so replaying a full list never duplicates bosses. New bosses go on layer 19, which
	/// OnFingerDown treats as a boss tap.
	/// </summary>
	private void AddWildBoss(List<PGWildBoss> list){
		
		WSWildBossContainer wsWildBossContainer = Game.getGame()._wsWildBossContainer;
		for(int i=0;i<list.Count;i++){
			
			PGWildBoss data = list[i];
			RPGBossManage boss = FindWildBoss(data._info.boss.uniqueId);
			if(boss != null){

				boss.UpdateModel(data);
				continue;
			}

			GameObject obj = new GameObject ();
			obj.name = data._baseInfo._name + data._info.boss.uniqueId + " " + data._info.state;
			obj.transform.position = data._positionInfo._position;
			obj.transform.rotation = Quaternion.Euler(data._positionInfo._rotation);
			NGUITools.SetLayer(obj, 19);
			
			RPGBossManage manage = obj.AddComponent<RPGBossManage>();
			manage.Init(data, _npcTitlePanel);
			_wildBossList.Add(manage);
		}
	}

	/// <summary>
	/// Removes each listed boss that is present and ignores ids not on the map.
	/// </summary>
	private void RemoveWildBoss(List<ixteTro.WildBossInfo> list){

		for(int i=0;i<list.Count;i++){

			ixteTro.WildBossInfo data = list[i];
			RPGBossManage boss = FindWildBoss(data.boss.uniqueId);
			if(boss != null){

				_wildBossList.Remove(boss);
				boss.Remove();
			}
		}
	}

	/// <summary>
	/// Linear search of the spawned bosses by uniqueId. Returns null when none matches.
	/// </summary>
	private RPGBossManage FindWildBoss(int uniqueId){

		for(int i=0;i<_wildBossList.Count;i++){

			RPGBossManage bm = _wildBossList[i];
			if(uniqueId == bm._wildBoss._info.boss.uniqueId) {

				return bm;
			}
		}
		return null;
	}

	/// <summary>
	/// Runs after InitPlayer on the own-role room reply. The camera is attached before the position
	/// check. UpdateGame then repeats with GameUpdateTime as both the first delay and the interval,
	/// so proximity checks happen at that rate and not every frame.
	/// </summary>
	private void InitFinish(){

		UpdateCameraImmediate();
		CorrectPlayerPos();

		InvokeRepeating("UpdateGame", Game.getGame()._config.GameUpdateTime, Game.getGame()._config.GameUpdateTime);

		// The black-store state request is answered by STORE_CHECK_STATE, which runs
		// CheckBlackBusinessman one frame later.
		Game.getGame ().SendRequestStoreCheckState (ixteTro.StoreType.Black);

		bool isReturn = true;
		// Returning from explore: if the explore scene must be loaded, LoadSceneExplore continues
		// the bar from 0.9 and finishes loading itself, so isReturn is cleared. Otherwise the
		// cached explore is reopened.
		if(Game.getGame()._inExplore) {

			Game.getGame()._inExplore = false;
			if(_uiExplore == null) {
				
				StartCoroutine(LoadSceneExplore(0.9f));
				isReturn = false;
			} else {
				
				OpenExplore();
			}
		} else {

			// This flag becomes true when a dialog is opening that will itself continue the guide:
			// the black-market prompt, the award dialog, or a failure hint. SetGuideUI runs here
			// only when none of them is pending.
			bool needWaiteContinueGuide = UpdateBlackBusinessman();

			//检查任务是否完成
			CMainMission missionInfo = Game.getGame()._playerInfo._mainMissionInfo;
			if(missionInfo._isFinish && missionInfo._baseData != null) {
				
				// When CheckDropResult is true, the mission advances without an award dialog.
				// Otherwise the dialog shows, and dropResult is cleared so RECEIVE_MISSION cannot
				// show the same award again.
				if(Game.getGame().CheckDropResult (missionInfo.dropResult)) {
					
					ShowAwardUIBack();
				} else {

					Game.getGame().ShowAwardUI(Language.Get("完成:{0}", missionInfo._baseData._name), missionInfo.dropResult, ShowAwardUIBackFirst);
					missionInfo.dropResult = null;
					needWaiteContinueGuide = true;
				}
			}
			
			// Failure hints after a lost battle are offered only while the HUD is visible.
			if (Game.getGame()._isLastBattleLose && _rpgManageUIScript.IsShowing) 
			{
				if (SetFailGuide()) {
					needWaiteContinueGuide = true;
				}
			}

			if (!needWaiteContinueGuide && _rpgManageUIScript.IsShowing) 
			{
				SetGuideUI();
			}
		}
		// LoadingFinished runs here unless LoadSceneExplore took over the loading bar.
		if(isReturn) {
			Loading.Instance.LoadingFinished ();
		}

		PlayerInfo p = Game.getGame()._playerInfo;
		UIRootManage.ResetViewInfo rvi = null;
		// If a Mine page is still registered, it is deleted and the world mine reopens at the
		// player's saved hole.
		List<UIRootManage.ResetViewInfo> list = UIRootManage.Instance._viewList;
		foreach(UIRootManage.ResetViewInfo info in list) 
		{
			if(info._pageType == UIPageName.Mine) 
			{
				rvi = info;
				break;
			}
		}
		if(rvi != null) 
		{
			UIRootManage.DelChild(rvi._obj);

			OpenWorldMine(p._worldMine._playerHoleId);
		}

		SetGroupState();

		//存储登录服务器、角色列表、角色信息信息
		UpdateUserLoginRecord();

		string servername = LoginController.Instance._curLoginServer._name;
		// Analytics user info is set from the role id, name, level and current server name.
		GATransit.SetUserInfo(p._roleId.ToString(), p._nickName, p._level, servername);
	}

	/// <summary>
	/// Puts the loading screen at 0.5 and loads the formation prefab asynchronously. It then waits
	/// until the formation's bake texture exists, adding 0.01 per frame only while the result stays
	/// below 1. From 0.5, thirty frames reach 0.8, and the bar never reaches 1 this way, so
	/// LoadingFinished completes it.
	/// </summary>
	private IEnumerator LoadSceneFormation(UIFormationType type, List<WSStageUnitInfo> enemyList = null, OnDelegateWithNoArgs saveDel = null, OnDelegateWithNoArgs specailBackDel = null) {

		Loading.Instance.StartLoading();
		Loading.Instance.UpdateLoadProgress(0.5f);
		PGResultObject refObj = new PGResultObject();
		yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refObj, "/package_formation/Prefab/Battle_tai", ".prefab", typeof(GameObject), true));
		GameObject formation = (GameObject)refObj.Obj;
		_uiBattleFormation = formation.GetComponent("UIBattleFormation") as UIBattleFormation;
		_uiBattleFormation.Init(CloseFormationBack, this);
		//等待资源加载
		float startProgress = Loading.Instance.CurProgress;

		while (_uiBattleFormation._bakeTexture == null) {
			if (startProgress + 0.01f < 1f) {
				startProgress += 0.01f;
				Loading.Instance.UpdateLoadProgress(startProgress);
			}
			yield return null;
		}

		if (startProgress + 0.01f < 1f) {
			startProgress += 0.01f;
			Loading.Instance.UpdateLoadProgress(startProgress);
		}
		yield return null;
		// The formation opens only after one more frame has passed since the bake texture
		// appeared.
		_uiBattleFormation.Show(type, enemyList, saveDel, specailBackDel);

		if (startProgress + 0.01f < 1f) {
			startProgress += 0.01f;
			Loading.Instance.UpdateLoadProgress(startProgress);
		}
		yield return null;
		Loading.Instance.LoadingFinished();
	}

	/// <summary>
	/// When the explore data is empty, an init request is sent and the coroutine waits frame by
	/// frame, however long both lists stay empty, while the bar creeps up. Then it loads the
	/// prefab, waits 0.5 s and for the bake texture, and opens through OpenExplore, which now finds
	/// _uiExplore set.
	/// </summary>
	private IEnumerator LoadSceneExplore(float startProgress) {
		
		Loading.Instance.StartLoading();
		yield return null;

		if (startProgress + 0.01f < 1f) {
			startProgress += 0.01f;
			Loading.Instance.UpdateLoadProgress(startProgress);
		}

		PGExploreInfo myInfo = Game.getGame()._playerInfo._exploreInfo;
		if(myInfo._guideList.Count == 0 && myInfo._normalStageList.Count == 0) {
			
			Game.getGame().SendExploreInit(false);
			while(myInfo._guideList.Count == 0 && myInfo._normalStageList.Count == 0) {
				
				yield return null;
				
				if (startProgress + 0.01f < 1f) {
					startProgress += 0.01f;
					Loading.Instance.UpdateLoadProgress(startProgress);
				}
			}
		}

		PGResultObject refObj = new PGResultObject();
		yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refObj, "/package_explore/Prefab/Explore", ".prefab", typeof(GameObject), true));
		GameObject explore = (GameObject)refObj.Obj;
		_uiExplore = explore.GetComponent("UIExplore") as UIExplore;
		_uiExplore.Init(CloseExploreBack, this);
		//等待资源加载
		yield return new WaitForSeconds(0.5f);
		while(_uiExplore._bakeTexture == null) {
			
			yield return null;
			if (startProgress + 0.01f < 1f) {
				startProgress += 0.01f;
				Loading.Instance.UpdateLoadProgress(startProgress);
			}
		}

		OpenExplore();
		yield return null;
		Loading.Instance.LoadingFinished();
	}

	/// <summary>
	/// Loads the world-mine prefab and hands it the close callback and target hole. The caller has
	/// already hidden the city and stopped music.
	/// </summary>
	private IEnumerator LoadSceneWorldMine(OnDelegateWithNoArgs close, int holeId) {
		
		Loading.Instance.StartLoading();
		Loading.Instance.UpdateLoadProgress(0.5f);
		PGResultObject refObj = new PGResultObject();
		yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refObj, "/package_mapMine/Prefab/mapWorldMine", ".prefab", typeof(GameObject), true));
		GameObject formation = (GameObject)refObj.Obj;
		_worldMine = formation.GetComponent("MapWorldMine") as MapWorldMine;
		_worldMine.Init(close, holeId, this);
		yield return null;
		Loading.Instance.LoadingFinished();
	}

	/// <summary>
	/// Same load pattern for the society mine, which takes only a close callback.
	/// </summary>
	private IEnumerator LoadSceneSocietyMine(OnDelegateWithNoArgs close) {
		
		Loading.Instance.StartLoading();
		Loading.Instance.UpdateLoadProgress(0.5f);
		PGResultObject refObj = new PGResultObject();		
		yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refObj, "/package_mapMine/Prefab/mapSociatyMine", ".prefab", typeof(GameObject), true));
		GameObject formation = (GameObject)refObj.Obj;
		_societyMine = formation.GetComponent("MapSociatyMine") as MapSociatyMine;
		_societyMine.Init(close);
		yield return null;
		Loading.Instance.LoadingFinished();
	}

	/// <summary>
	/// Award callback used by InitFinish. After advancing the mission, and only while the HUD is
	/// visible, it refreshes the guide. With no guide active it auto-routes to the next mission
	/// through MissionClick.
	/// </summary>
	private void ShowAwardUIBackFirst(){
		
		ShowAwardUIBack();
		if(_rpgManageUIScript.IsShowing) {
			SetGuideUI();

			PlayerInfo player = Game.getGame()._playerInfo;
			PGGuideManage guide = player._guideManage;
			if(guide._curGuide == null) {

				MissionClick();
			}
		}
	}

	/// <summary>
	/// Walks every page UIRootManage still holds and rebinds it to this instance and
	/// ClosePageCallback. Pages kept across scene loads would otherwise call into a stale manager.
	/// StageAdd and ProvingAdd are rebound without ClosePageCallback, matching OpenPage, which does
	/// not count them as windows.
	/// </summary>
	public void RefreshView(){

		UIGroupPanel panelGroup = null;
		UIBossPanel panelBoss = null;
		PlayerInfo player = Game.getGame()._playerInfo;
		List<UIRootManage.ResetViewInfo> list = UIRootManage.Instance._viewList;
		foreach(UIRootManage.ResetViewInfo info in list){

			if(info._pageType == UIPageName.HeroInstance){
				UIInstanceScript script = info._obj.GetComponent("UIInstanceScript") as UIInstanceScript;
				script.UpdateView((int)info._pageType, ClosePageCallback, this);
			} else if(info._pageType == UIPageName.Proving){
				UIProvingPanel script = info._obj.GetComponent("UIProvingPanel") as UIProvingPanel;
				script.UpdateView((int)info._pageType, ClosePageCallback, this);
			} else if(info._pageType == UIPageName.ProvingAdd){
				UIProvingPanel script = info._obj.GetComponent("UIProvingPanel") as UIProvingPanel;
				script.UpdateView( this);
			} else if(info._pageType == UIPageName.Tactics){
				UITacticsPanel script = info._obj.GetComponent("UITacticsPanel") as UITacticsPanel;
				script.UpdateView((int)info._pageType, ClosePageCallback, this);
			} else if(info._pageType == UIPageName.Stage){
				UITaskMap script = info._obj.GetComponent("UITaskMap") as UITaskMap;
				script.UpdateView((int)info._pageType, ClosePageCallback, this);

				// On the stage map, the guide is refreshed, and a guide that NeedSkipGuide reports
				// is finished and replaced at once.
				PGGuideManage guide = player._guideManage;
				if(guide._curGuide == null) {

					guide.RefreshGuide();
				}

				if(guide._curGuide != null && guide.NeedSkipGuide()) {
					
					guide.SendGuideFinish();
					guide.FinishCurGuide();
					guide.RefreshGuide();
				}

				// The stage map is closed after a delay when a guide is active, or the main
				// mission has finished with an award still to show, unless a stage-box guide needs
				// the map. This lets the guide or award flow take over.
				if(!guide.NeedStageBoxGuide() && (guide._curGuide != null || (player._mainMissionInfo._isFinish && !Game.getGame().CheckDropResult (player._mainMissionInfo.dropResult)))) {
					
					script.CloseDelay();
				}
			} else if(info._pageType == UIPageName.StageAdd){
				UITaskMap script = info._obj.GetComponent("UITaskMap") as UITaskMap;
				script.UpdateView((int)info._pageType, this);
			} else if(info._pageType == UIPageName.Package){
				UIPackageScript script = info._obj.GetComponent("UIPackageScript") as UIPackageScript;
				script.UpdateView((int)info._pageType, ClosePageCallback, this);
			} else if(info._pageType == UIPageName.Fief){
				UI_Fief_Panel script = info._obj.GetComponent("UI_Fief_Panel") as UI_Fief_Panel;
				script.UpdateView((int)info._pageType, ClosePageCallback, this);
			} else if(info._pageType == UIPageName.BranchMission){
				UIMissionPanel script = info._obj.GetComponent("UIMissionPanel") as UIMissionPanel;
				script.InitBase((int)info._pageType, ClosePageCallback);
				script.UpdateView(this);
            } else if(info._pageType == UIPageName.Arena){
                UI_Normal_Pk_Panel script = info._obj.GetComponent("UI_Normal_Pk_Panel") as UI_Normal_Pk_Panel;
                script.InitBase((int)info._pageType, ClosePageCallback);
                script.Init(this);
			} else if(info._pageType == UIPageName.SkyLadder){
				UI_Realtime_Pk_Panel script = info._obj.GetComponent("UI_Realtime_Pk_Panel") as UI_Realtime_Pk_Panel;
				script.InitBase((int)info._pageType, ClosePageCallback);
				script.RefreshUI(this);

				ChatManage.Instance.OpenSmallChatView();
			} else if(info._pageType == UIPageName.Army){
				UIArmyManage script = info._obj.GetComponent("UIArmyManage") as UIArmyManage;
				script.InitBase((int)info._pageType, ClosePageCallback);
				script.UpdateUI(this);
			} else if(info._pageType == UIPageName.AllCards){
				UIAllCardsScript script = info._obj.GetComponent("UIAllCardsScript") as UIAllCardsScript;
				script.UpdateView((int)info._pageType, ClosePageCallback, this);
			} else if(info._pageType == UIPageName.Explore){
				UIExplorePanel script = info._obj.GetComponent("UIExplorePanel") as UIExplorePanel;
				script.UpdateView((int)info._pageType, ClosePageCallback, this);
			} else if(info._pageType == UIPageName.HelpPanel){
				_helpPanel = info._obj.GetComponent("UIHelpPanel") as UIHelpPanel;
				_helpPanel.InitBase((int)info._pageType, null);
				_helpPanel.UpdateView(this);
			} else if(info._pageType == UIPageName.Friend) {
				UIContactsPanel script = info._obj.GetComponent("UIContactsPanel") as UIContactsPanel;
				script.UpdateView((int)info._pageType, ClosePageCallback, this);

				ChatManage.Instance.OpenSmallChatView();
			} else if(info._pageType == UIPageName.Society) {
				UISocietyCheckPanel script = info._obj.GetComponent("UISocietyCheckPanel") as UISocietyCheckPanel;
				script.UpdateView((int)info._pageType, ClosePageCallback, this);

				ChatManage.Instance.OpenSmallChatView();
            } else if(info._pageType == UIPageName.ItemWay){
				UIItemInfoPanel script = info._obj.GetComponent("UIItemInfoPanel") as UIItemInfoPanel;
				script.UpdateView((int)info._pageType, ClosePageCallback, this);
			} else if(info._pageType == UIPageName.Manual){
				UIManualPanel script = info._obj.GetComponent("UIManualPanel") as UIManualPanel;
				script.UpdateView((int)info._pageType, ClosePageCallback, this);
			} else if(info._pageType == UIPageName.InstanceOverview){
				UIInstanceOverview script = info._obj.GetComponent("UIInstanceOverview") as UIInstanceOverview;
				script.UpdateView((int)info._pageType, ClosePageCallback, this);
			} else if(info._pageType == UIPageName.JADE){
				UIJadePanel script = info._obj.GetComponent("UIJadePanel") as UIJadePanel;
				script.InitBase((int)info._pageType, ClosePageCallback);
				script.UpdateUI(this);
			} else if(info._pageType == UIPageName.BossInstance){
				UIBossInstance script = info._obj.GetComponent("UIBossInstance") as UIBossInstance;
				script.InitBase((int)info._pageType, ClosePageCallback);
				script.UpdateInfo();
			} else if(info._pageType == UIPageName.Group){
				UIGroupPanel script = info._obj.GetComponent("UIGroupPanel") as UIGroupPanel;
				script.InitBase((int)info._pageType, ClosePageCallback);
				panelGroup = script;
			} else if(info._pageType == UIPageName.Boss){
				UIBossPanel script = info._obj.GetComponent("UIBossPanel") as UIBossPanel;
				script.InitBase((int)info._pageType, ClosePageCallback);
				panelBoss = script;
			}
		}

		// Group and boss panels are closed only after the loop, so the list being walked is not
		// changed mid-loop. The group panel closes without firing its callback.
		if(panelGroup != null){

			panelGroup.CloseNotCallback();
		}

		if(panelBoss != null){

			panelBoss.Close();
		}
	}
	
	//创建自己的game
	private void InitPlayer(Vector3 pos){
		
		// Creates the local character only once. It is grounded by the same downward ray as
		// AddOtherPlayer, the scene's SignalControlCenter (if any) follows it and reports area
		// changes to SwitchSceneArea, and its card info comes from the local PlayerInfo.
		if(_player != null){
			return;
		}

		GameObject obj = new GameObject();
		obj.name = "player";
		obj.layer = LayerMask.NameToLayer("army");
		PlayerInfo player = Game.getGame()._playerInfo;

		obj.transform.localScale = Vector3.one;
		obj.transform.position = pos;
		
		Vector3 startPosition = new Vector3(pos.x, 10, pos.z);
		Vector3 direct = Vector3.down;
		int mask = LayerMask.GetMask("MeshCollider");
		RaycastHit hit;
		if(Physics.Raycast(startPosition, direct, out hit, 12, mask)){
			Vector3 npcPos = hit.point;
			if (npcPos.y < 0) {
				npcPos.y = 0;
			}
			
			obj.transform.position = npcPos;
		}

		SignalControlCenter signal = FindObjectOfType(typeof(SignalControlCenter)) as SignalControlCenter;
		if (signal != null) {
			
			signal.SetTarget(obj.transform, SwitchSceneArea);
		}
		
		ixteTro.RoleCardInfo role = new ixteTro.RoleCardInfo();
		role.roleId = player._roleId;
		role.roleLevel = player._level;
		role.roleName = player._nickName;
		role.vipLevel = player._VIP;
		
		_player = obj.AddComponent<RPGPlayerManage>();
		_player.Init(role, player._modelPath, player._modelQualityLevel, _playerTitlePanel);

	}
	
	/// <summary>
	/// A null station is only logged. Otherwise the station's two sets of distance, height and
	/// offset values plus its Y angle become the follow camera's framing for that area.
	/// </summary>
	private void SwitchSceneArea(GameObject station){

		if(station == null){

			Debuger.Log("null");
			
		} else {

			BaseStation bs = station.GetComponent("BaseStation") as BaseStation;
			if(bs != null){
				
				_followCamera.InitParameter(bs.Distance, bs.Height, bs.TargetOffsetDistance, bs.Distance1, bs.Height1, bs.TargetOffsetDistance1, bs.YAngle);
			}
		}
	}
	
	/// <summary>
	/// Server positions and directions are 2D, with y mapped to world z and height 0. Each role
	/// gets index * _nInterval as its frame stagger.
	/// </summary>
	private void InitOtherRole(List<ixteTro.OtherRoleMoveInfo> list){
		int index = 0;
		foreach(ixteTro.OtherRoleMoveInfo info in list){
			Vector3 direction = new Vector3(info.direction.x, 0, info.direction.y);
			Vector3 pos = new Vector3(info.position.x, 0, info.position.y);
			AddOtherPlayer(info, pos, direction, info.roleMoveType, index * _nInterval);

			index++;
		}
	}

	/// <summary>
	/// Waits one frame before refreshing the black-market NPC after a store message.
	/// </summary>
	private IEnumerator CheckBlackBusinessman() 
	{
		yield return null;
		UpdateBlackBusinessman();
	}

	/// <summary>
	/// Shows or hides the black-market NPC and its title from player state. It returns true only
	/// when it has just opened the one-time prompt, which happens only with no guide active.
	/// InitFinish uses that result to hold back the guide.
	/// </summary>
	private bool UpdateBlackBusinessman(){
		PlayerInfo player = Game.getGame()._playerInfo;
		
		if(player._blackBusinessman){
			
			_blackMarket.gameObject.SetActive(true);
			_blackMarket.SetTitleDisplay(true);

			PGGuideManage guide = Game.getGame()._playerInfo._guideManage;
			WSGuideInfo curGuide = guide._curGuide;
			if(player._blackBusinessmanJustAppear && curGuide == null){
				player._blackBusinessmanJustAppear = false;
				string content = Language.Get("听说镇里有个商人带着一批黑货出现了，客官要不要去围观一下？(中心广场花坛附近)");
				WSMessageBox.DoModal(OpenBlackStore, 123, Language.Get("提示"), content, Language.Get("确定"), Language.Get("取消"), false);
				return true;
			}
			
		} else {
			
			_blackMarket.gameObject.SetActive(false);
			_blackMarket.SetTitleDisplay(false);
		}

		return false;
	}

	/// <summary>
	/// Tag 123 pairs this callback with the prompt above. Only its first button opens the black
	/// store.
	/// </summary>
	private void OpenBlackStore(int userData, int btIndex) {
		
		if(userData == 123 && btIndex == WSMessageBoxDefines.ButtonIndex1) {
			
			OpenPage (UIPageName.Store, (int)ixteTro.StoreType.Black);
		}
	}
	
	/// <summary>
	/// Each NPC gets a child viewpoint 3 units along its local -x, turned -141 degrees about y,
	/// which LookAtNPC aims the camera at. The capsule (center 1.5, height 3.5) spans local y -0.25
	/// to 3.25 with radius 1. OnFingerDown's ray hits it, but characters do not collide with it.
	/// </summary>
	private void InitNPC(){
		
		List<WS3dNpcInfo> list = Game.getGame()._ws3dNpcInfoContainer.GetNpcListByCity(_rpgCityInfo._id);
		foreach(WS3dNpcInfo info in list){
			
			GameObject obj = new GameObject();
			obj.name = info._name;
			obj.layer = LayerMask.NameToLayer("npc");
			obj.transform.position = info._position;
			obj.transform.rotation = Quaternion.Euler(info._rotation);
			
			RPGNPCManage manage = obj.AddComponent<RPGNPCManage>();
			manage.Init(info, _npcTitlePanel);
			_npcList.Add(manage);
			
			GameObject obj2 = new GameObject();
			obj2.transform.parent = obj.transform;
			obj2.transform.localPosition = new Vector3(-3, 0f, 0f);
			obj2.transform.localScale = Vector3.one;
			obj2.transform.localRotation = Quaternion.Euler(new Vector3(0f, -141f, 0f));
			obj2.layer = LayerMask.NameToLayer("npc");
			manage._viewpoint = obj2;
			
			//添加碰撞组件
			CapsuleCollider collider = obj.AddComponent<CapsuleCollider>();
			collider.center = new Vector3(0f, 1.5f, 0f);
			collider.radius = 1f;
			collider.height = 3.5f;
			if(info._type == WS3dNpcType.SKY_LADDER_NPC){
				_skyLadderManage = manage;
			} else if(info._type == WS3dNpcType.BLACK_MARKET){
				_blackMarket = manage;
			}
		}
	}

	/// <summary>
	/// 特别处理的坐标
	/// </summary>
	private void InitSpecialPos(){
		// The stage entry sits at a fixed position in every city. Both gates come from the city
		// data and are used by goToMissionNpc for cross-city routing.
		GameObject obj = new GameObject();
		obj.name = "stage_entry";
		obj.layer = LayerMask.NameToLayer("npc");
		obj.transform.position = new Vector3(-46, 0, 11);
		
		_stageEntryManage = obj.AddComponent<CityStageEntryManage>();
		_stageEntryManage.Init(3);

		//城门
		_gate1Manage = InitCityGate("city_gate1", _rpgCityInfo._gate1);
		_gate2Manage = InitCityGate("city_gate2", _rpgCityInfo._gate2);
	}

	/// <summary>
	/// Creates a gate object on the npc layer at the gate's position and hands the gate data to its
	/// manager.
	/// </summary>
	private CityGateManage InitCityGate(string name, WSRpgCityGate gate){
		GameObject obj = new GameObject();
		obj.name = name;
		obj.layer = LayerMask.NameToLayer("npc");
		obj.transform.position = gate._position;

		CityGateManage manage = obj.AddComponent<CityGateManage>();
		manage.Init(gate);
		return manage;
	}

	/// <summary>
	/// 第一次定位
	/// </summary>
	private void CorrectPlayerPos(){
		// If the player spawns inside the entry radius, the flag is set now. Otherwise the first
		// UpdateGame tick would see an entry edge and open the stage UI at once.
		float dis = Vector3.Distance(_player.transform.position, _stageEntryManage.gameObject.transform.position);
		if(dis < _stageEntryManage._radius) {

			_standInStageEntry = true;
		}
	}

	/// <summary>
	/// Waits one frame and then restores the default follow camera. LeaveNPC uses it.
	/// </summary>
	private IEnumerator UpdateCamera(){
		yield return null;

		UpdateCameraImmediate();
	}

	/// <summary>
	/// Restores the default follow framing with rotation disabled, which undoes LookAtNPC's
	/// close-up. Nothing is set while the camera or the player is missing.
	/// </summary>
	private void UpdateCameraImmediate(){
		if(_followCamera == null && Camera.main != null) {
			
			_followCamera = Camera.main.gameObject.AddComponent<FollowAtCamera>();
		}

		if(_followCamera != null && _player != null){
			_followCamera.target = _player.transform;
			_followCamera.InitParameter(13.15f, 4f, 8f, 16f, 7f, 4f, 0f);
			_followCamera._cameraRotation = false;
		}
	}

	/// <summary>
	/// 定位任务npc
	/// </summary>
	/// <param name="transform">Transform.</param>
	private void LookAtNPC(Transform transform){
		
		// Close-up on an NPC: auto-routing and movement stop, the HUD, data panel, chat and the
		// player model are hidden, and the camera targets the NPC viewpoint with rotation and zoom
		// enabled. LeaveNPC reverses this.
		EndAutoRouting();

		_player.StopMove();

		//隐藏rpg界面
		_rpgManageUIScript.Show(false);
		_playerDataScript.Disappear();

		ChatManage.Instance.CloseSmallChatView();

		//主角
		_player.Show(false);

		//拉进镜头
		if(_followCamera != null){
			_followCamera.target = transform;
			_followCamera.distance = 9.6f;
			_followCamera.damping = 3.4f;
			_followCamera.targetOffsetDistance = 3.2f;
			_followCamera._cameraRotation = true;

			_followCamera._zoomMax = 5;
			_followCamera._zoomSpeed = 10;
		}
	}
	
	/// <summary>
	/// Passed to OpenDetail as the close callback. The HUD comes back only when no counted window
	/// is open, and the camera returns one frame later.
	/// </summary>
	private void LeaveNPC(){
		
		if(Game.getGame()._windowCount == 0) {
			
			_rpgManageUIScript.Show(true);
		}
		
		_playerDataScript.Appear();
		_player.Show(true);
		
		//开启大小喇叭
		ChatManage.Instance.OpenSmallChatView();
		StartCoroutine(UpdateCamera());
	}

	/// <summary>
	/// Periodic tick from InvokeRepeating. First, a ray from the camera to the player takes the
	/// first object between them. If it is on layer 0 with a UICameraCollider, its ChangeLook is
	/// called.
	/// </summary>
	private void UpdateGame(){
		if(_player != null && Game.getGame()._playerInfo != null){
			//镜头是否在场景里
			if(Camera.main != null){

				//射线法判断场景中是否有物体在玩家和镜头间
				Vector3 direction = _player.gameObject.transform.position - Camera.main.transform.position;
				float distance = Vector3.Distance(_player.gameObject.transform.position, Camera.main.transform.position);

				RaycastHit hit;
				//射线碰撞到场景中的物体，进行处理
				if(Physics.Raycast(Camera.main.transform.position, direction.normalized, out hit, distance)){

					//场景物体的layer是否为场景layer
					if(hit.transform.gameObject.layer == 0){
						UICameraCollider cameraCollider = hit.transform.gameObject.GetComponent("UICameraCollider") as UICameraCollider;
						if(cameraCollider != null){

							cameraCollider.ChangeLook();
						}
					}
				}
			}


			CMainMission missionInfo = Game.getGame()._playerInfo._mainMissionInfo;
			//是否在出入口处
			if(_stageEntryManage != null) {

				// Entering the radius while auto-routing calls MissionClick, which now sees
				// _standInStageEntry and opens the mission's stage. Entering by hand opens the
				// stage list and stops movement.
				float dis = Vector3.Distance(_player.transform.position, _stageEntryManage.gameObject.transform.position);
				if(dis < _stageEntryManage._radius) {

					if(!_standInStageEntry) {
						
						_standInStageEntry = true;
						if(Game.getGame()._inNavmesh) {
							MissionClick ();
						} else {

							//检验与主线任务的关系
							OpenPage (UIPageName.Stage, -1);
							//进入出入口就不再继续Navigation了
							_player.StopMove();

						}
					}

				} else if(_standInStageEntry) {
					_standInStageEntry = false;
				}
			}

			if(_guideNpcManage != null) {

				// Squared distances avoid a square root: with radius 2, the arrival test is a
				// squared distance below 4. On arrival the guide's intro talk plays, and
				// NpcGuideTalkBack restores the joystick and guide.
				float dis = (_player.transform.position - _guideNpcManage.transform.position).sqrMagnitude;
				if(dis < _guideNpcManage._colliderRadius * _guideNpcManage._colliderRadius) {

					_guideNpcManage.PlaySpeak();
					_guideNpcManage = null;

					int introID = Game.getGame()._playerInfo._guideManage._curGuide._functionIntroId;
					WSFuncIntroInfo info = Game.getGame()._wsFuncIntroContainer.GetPrototype(introID);
					Game.getGame ().ShowTalkUI (info._talkId, NpcGuideTalkBack, true);

					UIGuideForceMaskManage.DestroyInstance();
					EndAutoRouting();
					Joystick(false);
				}
			} else {
				//是否出现之家，并显示UI与否
				if(_skyLadderManage != null){
					
					// The sky-ladder page opens automatically only when GoToSkyLadder routed here,
					// and only once per entry. It stays shut while its UI or any other page is
					// already up.
					float dis = Vector3.Distance(_player.transform.position, _skyLadderManage.gameObject.transform.position);
					if(dis < _skyLadderManage._colliderRadius && _skyLadderManage._inNavmesh) {
						
						if(!_skyLadderManage._standInside && !_skyLadderManage._isUiShowing && !_LookAtPage) {
							
							_skyLadderManage._standInside = true;

							OpenPage (UIPageName.SkyLadder, -1);
							EndAutoRouting();

						}
					} else if(_skyLadderManage._standInside) {
						_skyLadderManage._standInside = false;
					}
				}

				//判断是否在任务NPC处
				if(_missionNpcManage != null && missionInfo != null && missionInfo._baseData != null && missionInfo._baseData._type == WSMissionType.TALK){
					// Inside the radius with the HUD visible, MissionClick runs. Its TALK branch
					// clears _missionNpcManage, so the talk starts once and not on every tick.
					float dis = Vector3.Distance(_player.transform.position, _missionNpcManage.transform.position);
					if(dis < _missionNpcManage._colliderRadius) {

						_standInMissionNPC = true;
						if(_rpgManageUIScript.IsShowing) {
							MissionClick ();
						}

					} else {
						_standInMissionNPC = false;
					}
				}
			}
		}

		// Position sync runs on every tick, even before the player exists. The sky-ladder button
		// follows the open-time window.
		UpdatePlayerPosition();

		if(_rpgManageUIScript != null) {

			_rpgManageUIScript.ShowOneTimeActivity(_rpgManageUIScript._btnTmpSkyladder, Game.getGame().IsSkyLadderOpenTime());
		}
	}

	/// <summary>
	/// Receives server messages and touch events only while enabled. OnDisable removes both, and
	/// skips the finger manager when it is being destroyed.
	/// </summary>
	private void OnEnable(){
		Game.getGame().AddReceiveDelegate(OnReceiveEvent);

		FingerEventManage.Instance.AddFingerEvent(this);
	}
	
	private void OnDisable(){
		
		Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
		if(!FingerEventManage.IsDestroying)
			FingerEventManage.Instance.RemoveFingerEvent(this);

	}

	/// <summary>
	/// Tap release: navigates to the ground point on the y = 0 plane. EndAutoRouting(false) drops
	/// the auto-route flag without stopping, since this Navigation call just set a new path.
	/// Returns false whenever a guard ignored the gesture.
	/// </summary>
	public override bool OnFingerUp(int fingerIndex, Vector2 fingerPos, float timeHeldDown){
		if (!_running) return false;

		if(!_mainCamera.enabled || _player == null || _isFingerEventIntercepted) {

			return false;
		}
		
		if(_onMove)
			return false;

		Vector3 moveTarget = WSTools.ScreenPointToWorldPointOnPlane(fingerPos, _plane, Camera.main);
		_player.Navigation(moveTarget);
		EndAutoRouting(false);

		if(_fingerClickObj != null) {

			_fingerClickObj.transform.position = moveTarget;
		}

		_rpgManageUIScript.CloseFunOther();
		_rpgManageUIScript.CloseRewardBtnList();

		return true;
	}

	/// <summary>
	/// Clears the interception flag, then casts up to 50 units against the npc, army, 19 and 20
	/// layers. After the guards it returns true whether or not anything was hit.
	/// </summary>
	public override bool OnFingerDown(int fingerIndex, Vector2 fingerPos){
		if (!_running) return false;

		if(!_mainCamera.enabled || _player == null) {

			return false;
		}

		if(_onMove)
			return false;

		_isFingerEventIntercepted = false;
		Ray ray = _mainCamera.ScreenPointToRay(fingerPos);
		RaycastHit hit;
		int mask = 1 << LayerMask.NameToLayer("npc") | 1 << LayerMask.NameToLayer("army") | 1 << 20 | 1 << 19;
		if(Physics.Raycast(ray, out hit, 50, mask)) {
			
			GameObject obj = hit.collider.gameObject;
			
			// NPC and boss taps count only when the object is nearer the camera than 1.5 times the
			// camera-to-player distance: with the player 10 away, the object must be within 15.
			float disToCamera = Vector3.Distance(_mainCamera.transform.position, _player.transform.position);
			float disToObj = Vector3.Distance(_mainCamera.transform.position, obj.transform.position);
			if(obj.layer == LayerMask.NameToLayer("npc")) {

				if(disToObj < 1.5 * disToCamera) {

					// A hit may land on an NPC's title instead of its body, so the NPC is
					// recovered through the NPCTitle parent's delegate.
					RPGNPCManage npc = obj.GetComponent("RPGNPCManage") as RPGNPCManage;
					if(npc == null) {
						
						NPCTitle title = obj.GetComponentInParent<NPCTitle>();
						
						if(title != null) {
							
							npc = title._npcDelegate;
						}
					}

					if(npc != null) {

					_isFingerEventIntercepted = true;

						// NPCs with a function or intro get the close-up and detail view, with
						// LeaveNPC as its close callback. Others just play a speech line.
						if(npc.HasFuncOrIntro()) {

							LookAtNPC(npc._viewpoint.transform);
							npc.OpenDetail(this, LeaveNPC);
						} else {

							npc.PlaySpeak();
						}
					}
				}
			} else if(obj.layer == LayerMask.NameToLayer("army")) {
				
			_isFingerEventIntercepted = true;

				// Taps on the local character are ignored. For another player whose model is
				// shown, a role card opens.
				RPGPlayerManage other = obj.GetComponent("RPGPlayerManage") as RPGPlayerManage;
				if(other != null && other.PlayerId != _player.PlayerId) {
					
					_rpgManageUIScript.CloseFunOther();
					_rpgManageUIScript.CloseRewardBtnList();

					if(other.IsShowModel){
						
						GameObject obj1 = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Contacts/UIContactsCard", ".prefab", typeof(GameObject));
						GameObject g = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, obj1, null, UIRootManage.UIType.UI_TYPE_ROLE_CARD, UIPageName.None);
						UIContactsCard contactsCard = g.GetComponent("UIContactsCard") as UIContactsCard;
						contactsCard.UpdateInfo(other.RoleInfo.role, this);
					}
				}
			} else if(obj.layer == 19) {
				// Layer 19 is where AddWildBoss puts bosses. The boss page receives the boss's
				// info as its object argument.
				if(disToObj < 1.5 * disToCamera) {

				_isFingerEventIntercepted = true;

					RPGBossManage boss = obj.GetComponent("RPGBossManage") as RPGBossManage;
					if(boss != null){

						OpenPage(UIPageName.Boss, 0, null, boss._wildBoss._info.boss);
					}
				}
			} else if(obj.layer == 20) {

			_isFingerEventIntercepted = true;
				
				if(_arenaFirst != null) _arenaFirst.ShowDetailUI();
			} else {

				// A tap on nothing interactive only moves the marker here. The move itself happens
				// in OnFingerUp.
				Vector3 moveTarget = WSTools.ScreenPointToWorldPointOnPlane(fingerPos, _plane, Camera.main);
				if(_fingerClickObj != null) {
					
					_fingerClickObj.transform.position = moveTarget;
				}
			}
		}

		return true;
	}
	
	/// <summary>
	/// Long press walks straight at the configured speed with Move, not Navigation, and keeps any
	/// current movement running.
	/// </summary>
	public override bool OnLongPress (Vector2 fingerPos) {
		if (!_running) return false;

		if(!_mainCamera.enabled || _player == null || _isFingerEventIntercepted) {
			return false;
		}
		
		if(_onMove)
			return false;

		Vector3 moveTarget = WSTools.ScreenPointToWorldPointOnPlane(fingerPos, _plane, Camera.main);
		_player.Move(moveTarget, Game.getGame()._config._RPGPlayerMoveSpeed);
		EndAutoRouting(false);
		return true;
	}
	
	/// <summary>
	/// Pinch goes straight to the follow camera. Unlike the move handlers it is not blocked while
	/// the joystick is held.
	/// </summary>
	public override bool OnPinchMove(Vector2 fingerPos1, Vector2 fingerPos2, float delta){
		if (!_running) return false;

		if(!_mainCamera.enabled || _player == null || _isFingerEventIntercepted || _followCamera == null) {

			return false;
		}

		_followCamera.OnPinchMove(fingerPos1, fingerPos2, delta);
		return true;
	}

	/// <summary>
	/// Dragging re-targets a straight Move on every event, so the character follows the finger.
	/// </summary>
	public override bool OnDragMove(Vector2 fingerPos, Vector2 delta){
		if (!_running) return false;

		if(!_mainCamera.enabled || _player == null || _isFingerEventIntercepted) {

			return false;
		}
		
		if(_onMove)
			return false;

		Vector3 moveTarget = WSTools.ScreenPointToWorldPointOnPlane(fingerPos, _plane, Camera.main);
		_player.Move(moveTarget, Game.getGame()._config._RPGPlayerMoveSpeed);
		EndAutoRouting(false);

		if(_fingerClickObj != null) {
			
			_fingerClickObj.transform.position = moveTarget;
		}

		_rpgManageUIScript.CloseFunOther();
		_rpgManageUIScript.CloseRewardBtnList();
		return true;
	}

	//游戏滑动反馈
	private void OnYSJoystickMove(Vector2 v){
		
		// The joystick vector is a world offset on x and z, not camera-relative: (0.5, -1) moves
		// toward player + (0.5, 0, -1). A zero vector issues no Move.
		float xdis = v.x;
		float zdis = v.y;

		if(zdis != 0 || xdis != 0) {

			Vector3 targetPosition = _player.transform.position + new Vector3(xdis, 0 , zdis);
			
			_player.Move(targetPosition, Game.getGame()._config._RPGPlayerMoveSpeed);
		}
	}
	
	/// <summary>
	/// Called on joystick press (true) and release (false). Release stops the character. Either
	/// way, auto-routing ends and _onMove follows b two frames later.
	/// </summary>
	private void OnYSJoystickStart(bool b){
		_rpgManageUIScript.CloseFunOther();
		_rpgManageUIScript.CloseRewardBtnList();
		
		if(!b) {

			_player.StopMove();
		}

		EndAutoRouting();
		StartCoroutine(SetJoystickMoveState(b));
	}

	/// <summary>
	/// Each yield waits one frame, so during those two frames the touch handlers still see the old
	/// _onMove value.
	/// </summary>
	IEnumerator SetJoystickMoveState(bool b)
	{
		yield return 0;
		yield return 0;
		_onMove = b;
	}

	/// <summary>
	/// The group button is visible only while the player belongs to a group (id &gt; 0).
	/// </summary>
	void SetGroupState()
	{
		PlayerInfo player = Game.getGame()._playerInfo;
		NGUITools.SetActive (_rpgManageUIScript._btnGroup, player._group._groupId > 0);
	}

	public void OpenGroup()
	{
		PlayerInfo player = Game.getGame()._playerInfo;
		OpenGroupWithGroupId(player._group._groupId);
	}

	/// <summary>
	/// Ids of 0 or below are ignored, which covers chat links that fail to parse.
	/// </summary>
	void OpenGroupWithGroupId(int groupId)
	{
		if (groupId > 0)
		{
			OpenPage(UIPageName.Group, groupId);
		}
	}

	//从UI界面回调
	private void ClosePageCallback(int t){

		// While a sub-scene has the camera disabled, the callback returns here, and _windowCount
		// is left unchanged.
		if(_mainCamera == null || !_mainCamera.enabled) {

			return;
		}

		if(t == (int)UIPageName.VIPIntro){

			if(_isVipOpen)
				_isVipOpen = false;

			SetArmyModelDisplay(true);

		} else if(t == (int)UIPageName.MoneyTree){

			if(_isMoneyTreeOpen)
				_isMoneyTreeOpen = false;

			SetArmyModelDisplay(true);

			if(_armyManage != null)
				_armyManage.UpdateContentUI();

		} else if (t == (int)UIPageName.Arena) {

			SetArmyModelDisplay(true);

			if(_armyManage != null)
				_armyManage.UpdateContentUI();

		} else if(t == (int)UIPageName.Setting) {

			_playerDataScript.Appear();
		}

		// Each counted window closing lowers the count. At zero the HUD, chat, joystick and red
		// dots come back, and the guide or a failure hint runs.
		Game.getGame()._windowCount --;
		if(Game.getGame()._windowCount <= 0) {
			
			_rpgManageUIScript.Show(true);
			ChatManage.Instance.OpenSmallChatView();

			// The player-data panel reappears only when no full chat view exists.
			if(ChatManage.Instance._chatView == null) {
				
				_playerDataScript.Appear();
			}
			
			CheckCardState();
			CheckArmyState();
			CheckTechnologyState();
			CheckJadeState();
			CheckActivityState();
            CheckActivitySevenState();
			if(t == (int)UIPageName.Executor || t == (int)UIPageName.Famous || t == (int)UIPageName.Tavern) {
				
				CheckAwardBtnState();
			} else if(t == (int)UIPageName.Fief){
				CheckFuncState();
			} else if(t == (int)UIPageName.Manual){

				CheckFuncState();
			}

			if(t == (int)UIPageName.InstanceOverview) {

				Game.getGame().SendRequestGlobalInstanceState();
			}

			Joystick(true);
			_rpgManageUIScript.UpdateActivityOnline();

			bool needWaiteContinueGuide = false;
			// A failure hint takes priority. SetGuideUI runs only when no hint box opened.
			if(Game.getGame()._isLastBattleLose && SetFailGuide())
			{
				needWaiteContinueGuide = true;
			}

			if (!needWaiteContinueGuide) 
			{
				SetGuideUI ();
			}

			_LookAtPage = false;

			PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;
			// With no guide active: a route still flagged as running resumes to its recorded
			// target, and a guide finished just before opening the page starts mission routing.
			if(guideManage._curGuide == null){
				if(Game.getGame()._inNavmesh) {
					
					if(_navTarget == NavTarget.Mission) {
						
						MissionClick();
					} else if(_navTarget == NavTarget.SkyLadder) {
						
						GoToSkyLadder();
					}
					
					_LookAtPage = false;
				} else if(guideManage._justFinishGuide){
					MissionClick();
				}
			}
		}

		// The sky-ladder UI flag clears whatever the window count, so the next entry can open the
		// page again.
		if(t == (int)UIPageName.SkyLadder && _skyLadderManage != null) {
			
			_skyLadderManage._isUiShowing = false;
		}

		if(_rpgManageUIScript != null) {

			_rpgManageUIScript.updateHeadUI();
		}

		// Any page closing other than help refreshes an open help panel.
		if(t != (int)UIPageName.HelpPanel && _helpPanel != null) {
			
			_helpPanel.RefreshUI();
		}
	}

	//打开某个UI
	public void OpenPage(UIPageName t, int arg = -1, OnDelegateWithInt closeDel = null, object objc = null){
		
		// The HUD side is handled only while the city camera is on. In a sub-scene only the page
		// itself is created.
		if(_mainCamera != null && _mainCamera.enabled) {
			if(t == UIPageName.VIPIntro) {

				if(_isVipOpen)
					return;

				_isVipOpen = true;
				SetArmyModelDisplay(false);
			} else if(t == UIPageName.MoneyTree) {

				if(_isMoneyTreeOpen)
					return;

				_isMoneyTreeOpen = true;
				SetArmyModelDisplay(false);
			}

			_LookAtPage = true;
			_navTarget = NavTarget.None;
			_rpgManageUIScript.Show(false);
			// StageAdd and ProvingAdd open over another page and are not counted in _windowCount.
			// Every other page adds one, which ClosePageCallback takes off.
			if(t != UIPageName.StageAdd && t != UIPageName.ProvingAdd) {
				Game.getGame()._windowCount ++;
			}

			_playerDataScript.HideIfNeed();
			
			// These pages hide the player-data panel fully. Others only call HideIfNeed.
			if(t == UIPageName.Stage ||
			   t == UIPageName.Fief ||
			   t == UIPageName.Arena ||
			   t == UIPageName.SkyLadder ||
			   t == UIPageName.Tavern ||
               t == UIPageName.Explore ||
               t == UIPageName.Friend||
                t == UIPageName.Society||
			   t == UIPageName.VipGift ||
			   t == UIPageName.Gift||
			   t == UIPageName.ActivitySeven||
			   t == UIPageName.Ranking ||
			   t == UIPageName.Manual ||
			   t == UIPageName.InstanceOverview ||
			   t == UIPageName.JADE ||
			   t == UIPageName.Tactics ||
			   t == UIPageName.Pyramid ||
			   t == UIPageName.FortuneWheel ||
			   t == UIPageName.BossInstance ||
               t == UIPageName.Boss ||
               t == UIPageName.Group){

				_playerDataScript.Disappear();
			}

			Joystick(false);

			ChatManage.Instance.CloseSmallChatView();

			if(t == UIPageName.InstanceOverview) {

				Game.getGame().SendRequestGlobalSetting(true);
			}
		}

		// Clearing _justFinishGuide keeps ClosePageCallback from auto-routing to the next mission
		// after a page the player opened.
		PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;
		if(guideManage._justFinishGuide){
			
			guideManage._justFinishGuide = false;
		}

		GameObject prefab = null;
		GameObject obj = null;
		// Each case instantiates its prefab on the center anchor and registers it under a page
		// type, or None for pages RefreshView does not rebind. Most pass ClosePageCallback so
		// closing updates the window count.
		switch (t){
		case UIPageName.Army:
			GameObject obj1 = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Army/UI_Army_Panel", ".prefab", typeof(GameObject));
			UIArmyManage script = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, obj1, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.Army).GetComponent("UIArmyManage") as UIArmyManage;
			script.Init(this, arg);
			script.InitBase((int)t, ClosePageCallback);
			_armyManage = script;
			break;
		case UIPageName.AllCards:
			GameObject allCardsPrefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Card/UIAllCardsPanel", ".prefab", typeof(GameObject));
			GameObject item = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, allCardsPrefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.AllCards);
			UIAllCardsScript cardsScri = item.GetComponent("UIAllCardsScript") as UIAllCardsScript;
			cardsScri.init((int)t, ClosePageCallback, this);
			break;
		case UIPageName.InstanceOverview:

			prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Instance/UIInstanceOverview", ".prefab", typeof(GameObject));
			obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.InstanceOverview);
			UIInstanceOverview overView = obj.GetComponent("UIInstanceOverview") as UIInstanceOverview;
			overView.Init((int)t, ClosePageCallback, this);
			break;
		case UIPageName.HeroInstance:

			prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Instance/UIInstancePanel", ".prefab", typeof(GameObject));
			obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.HeroInstance);
			UIInstanceScript instance = obj.GetComponent("UIInstanceScript") as UIInstanceScript;
			instance.Init((int)t, ClosePageCallback, this);

			// For the hero instance, arg above -1 opens the given levels directly.
			if(arg > -1){
				instance.OpenSpecifiedLevels(arg);
			}
			break;
		case UIPageName.Proving:

			prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Proving/UIProvingPanel", ".prefab", typeof(GameObject));
			obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.Proving);
			UIProvingPanel proving = obj.GetComponent("UIProvingPanel") as UIProvingPanel;
			proving.init((int)t, ClosePageCallback, this);
			break;
		case UIPageName.ProvingAdd:

			prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Proving/UIProvingPanel", ".prefab", typeof(GameObject));
			obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.ProvingAdd);
			UIProvingPanel proAdd = obj.GetComponent("UIProvingPanel") as UIProvingPanel;
			proAdd.init((int)t, closeDel, this);
			break;
		case UIPageName.Tactics:
			prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Tactics/UITacticsPanel", ".prefab", typeof(GameObject));
			obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.Tactics);
			UITacticsPanel tactics = obj.GetComponent("UITacticsPanel") as UITacticsPanel;
			tactics.init((int)t, ClosePageCallback, this);
			break;
		case UIPageName.Stage:

			prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Task/UI_Task_Map", ".prefab", typeof(GameObject));
			obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.Stage);
			UITaskMap taskMap = obj.GetComponent("UITaskMap") as UITaskMap;

			// Only positive ids choose a stage. Both 0 and the default -1 open the map with -1.
			if(arg > 0){

				taskMap.Init((int)t, ClosePageCallback, this, arg);
			} else {
				
				taskMap.Init((int)t, ClosePageCallback, this, -1);
			}
			
			break;
		case UIPageName.StageAdd:

			prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Task/UI_Task_Map", ".prefab", typeof(GameObject));
			obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.StageAdd);
			UITaskMap taskMapII = obj.GetComponent("UITaskMap") as UITaskMap;

			// StageAdd passes a caller's close delegate when one is given, as OpenAchieveWay does.
			// Otherwise it uses ClosePageCallback.
			if(arg > 0){

				if(closeDel == null) {
					taskMapII.Init((int)t, ClosePageCallback, this, arg);
				} else {

					taskMapII.Init((int)t, closeDel, this, arg);
				}
			} else {
				
				taskMapII.Init((int)t, ClosePageCallback, this, -1);
			}
			
			break;
		case UIPageName.Technology:
			
			GameObject tec = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Technology/UI_Technology_Panel", ".prefab", typeof(GameObject));
			GameObject techPanel = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, tec, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
			UITechManage script1 = techPanel.GetComponent("UITechManage") as UITechManage;
			script1.Init((int)t, ClosePageCallback, this);
			break;
		case UIPageName.Fief:

			GameObject fiefPanel = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Fief/UI_Fief_Panel", ".prefab", typeof(GameObject));
			GameObject obj2 = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, fiefPanel, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.Fief);
			UI_Fief_Panel script2 = obj2.GetComponent("UI_Fief_Panel") as UI_Fief_Panel;
			script2.Init((int)t, ClosePageCallback, this);
			break;
		case UIPageName.Package:

			prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Package/UIPackagePanel", ".prefab", typeof(GameObject));
			obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.Package);
			UIPackageScript packageScript = obj.GetComponent("UIPackageScript") as UIPackageScript;
			packageScript.Init((int)t, ClosePageCallback, this);
			break;
		case UIPageName.Reconver:
			
			prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Package/UIReconverPanel", ".prefab", typeof(GameObject));
			obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.Reconver);
			UIReconverPanel reconverScript = obj.GetComponent("UIReconverPanel") as UIReconverPanel;
			reconverScript.Init((int)t, ClosePageCallback, this, (UIReconverPanel.TAG)arg, closeDel);
			break;
		case UIPageName.FamousGeneral:
			
			GameObject famousPanel = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Famous/UIFamousPanel", ".prefab", typeof(GameObject));
			GameObject famousObj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, famousPanel, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
			UIFamousPanel famousScript = famousObj.GetComponent("UIFamousPanel") as UIFamousPanel;
			famousScript.Init((int)t, ClosePageCallback, this, (UIFamousPanel.OPEN)arg, closeDel);
			break;
		case UIPageName.Tavern:

			prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Tavern/UITavernPanel", ".prefab", typeof(GameObject));
			obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
			UITavernPanel tavern = obj.GetComponent("UITavernPanel") as UITavernPanel;
			tavern.init((int)t, ClosePageCallback, this);
			break;
		case UIPageName.BranchMission:

			prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Mission/UIMissionPanel", ".prefab", typeof(GameObject));
			obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.BranchMission);
			UIMissionPanel mission = obj.GetComponent("UIMissionPanel") as UIMissionPanel;
			// The default arg of -1 opens the daily tab. Other values are cast to the mission tab
			// type.
			if(arg == -1){
				mission.init((int)t, ClosePageCallback, this, UIMissionPanel.MissionType.Daily);
			} else {
				mission.init((int)t, ClosePageCallback, this, (UIMissionPanel.MissionType)arg);
			}
			break;
		case UIPageName.Setting:

			prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Player/UIPlayerInfoPanel", ".prefab", typeof(GameObject));
			obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
			UIPlayerInfoManage player = obj.GetComponent("UIPlayerInfoManage") as UIPlayerInfoManage;
			player.Init((int)t, ClosePageCallback);
			break;
		case UIPageName.Mail:

			prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Mail/UIMailPanel", ".prefab", typeof(GameObject));
			obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
			UIMailPanel mailScript = obj.GetComponent("UIMailPanel") as UIMailPanel;
			mailScript.init((int)t, ClosePageCallback, this);
			break;
		case UIPageName.Society:

			prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Society/UISocietyCheckPanel", ".prefab", typeof(GameObject));
			obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.Society);
			UISocietyCheckPanel checkScript = obj.GetComponent("UISocietyCheckPanel") as UISocietyCheckPanel;
			checkScript.Init((int)t, ClosePageCallback, this);
			break;
		case UIPageName.Store:

			prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Store/UIStorePanel", ".prefab", typeof(GameObject));
			obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
			UIStorePanel storeScript = obj.GetComponent("UIStorePanel") as UIStorePanel;
			storeScript.init((int)t, ClosePageCallback, this, (ixteTro.StoreType)arg);
			break;
		case UIPageName.PointStore:

			prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Store/UIPointStorePanel", ".prefab", typeof(GameObject));
			obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
			UIPointStorePanel pointStorePanel = obj.GetComponent("UIPointStorePanel") as UIPointStorePanel;
			pointStorePanel.init((int)t, ClosePageCallback, this, (ixteTro.StoreType)arg);
			break;
        case UIPageName.Arena:

            prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/PVP/UI_Normal_Pk_Panel", ".prefab", typeof(GameObject));
            obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.Arena);
            UI_Normal_Pk_Panel arenaScript = obj.GetComponent("UI_Normal_Pk_Panel") as UI_Normal_Pk_Panel;
            arenaScript.InitBase((int)t, ClosePageCallback);
            arenaScript.Init(this);

            break;
		// _isUiShowing keeps UpdateGame from reopening the sky-ladder page until ClosePageCallback
		// clears it.
		case UIPageName.SkyLadder:

			prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/PvpRealtime/UI_Realtime_Pk_Panel", ".prefab", typeof(GameObject));
			obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.SkyLadder);
			UI_Realtime_Pk_Panel skyScript = obj.GetComponent("UI_Realtime_Pk_Panel") as UI_Realtime_Pk_Panel;
            skyScript.InitBase((int)t, ClosePageCallback);
            skyScript.Init(this);

			if(_skyLadderManage != null) {
				
				_skyLadderManage._isUiShowing = true;
			}
			break;
		case UIPageName.VIPIntro:

			GameObject vipPrefab;
			// When the client config's check flag is set, a separate VIP prefab loads. Both
			// prefabs must carry UIVIPPanel.
			if(LCClientConfig.Instance._clientConfig._isAppleCheck)
			{
				vipPrefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/VIP/UIVIPPanelForAppStore", ".prefab", typeof(GameObject));
			}
			else
			{
				vipPrefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/VIP/UIVIPPanel", ".prefab", typeof(GameObject));
			}
			obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, vipPrefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
			UIVIPPanel pageVip = obj.GetComponent("UIVIPPanel") as UIVIPPanel;
			pageVip.init((int)t, ClosePageCallback, this, (UIVIPPanel.PageTag)arg);
			break;
		case UIPageName.MoneyTree:
			prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/VIP/UIMoneyTreePanel", ".prefab", typeof(GameObject));
			obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
			UIMoneyTreePanel moneyTree = obj.GetComponent("UIMoneyTreePanel") as UIMoneyTreePanel;
			moneyTree.init((int)t, ClosePageCallback, this);
			break;
		case UIPageName.Sign:
			prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Sign/UISignPanel", ".prefab", typeof(GameObject));
			obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
			UISignPanel signScript = obj.GetComponent("UISignPanel") as UISignPanel;
			signScript.init((int)t, ClosePageCallback, this);
			break;
		// No page is created here. The explore scene itself opens through OpenExplore.
		case UIPageName.Explore:
			break;
		case UIPageName.Friend:
			prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Contacts/UIContactsPanel", ".prefab", typeof(GameObject));
			obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.Friend);
			UIContactsPanel friendScript = obj.GetComponent("UIContactsPanel") as UIContactsPanel;
			friendScript.init((int)t, ClosePageCallback, this, UIContactsPanel.PTAG.List);
			break;
		case UIPageName.FirstCharge:

			prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Activity/UI_First_Charge_Panel", ".prefab", typeof(GameObject));
			obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
			_firstChargePanel = obj.GetComponent("UIFirstChargePanel") as UIFirstChargePanel;
			_firstChargePanel.InitBase((int)t, ClosePageCallback);
			_firstChargePanel.Init(this);
			break;
		case UIPageName.Activity:

			prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Activity/UI_Activity_Panel", ".prefab", typeof(GameObject));
			obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
			UIActivityPanel activityScript = obj.GetComponent("UIActivityPanel") as UIActivityPanel;
			activityScript.InitBase((int)t, ClosePageCallback);
			activityScript.Init(this);
			break;
		case UIPageName.ItemWay:
			prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Package/UIItemInfoPanel", ".prefab", typeof(GameObject));
			obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.ItemWay);
			UIItemInfoPanel itemInfoScript = obj.GetComponent("UIItemInfoPanel") as UIItemInfoPanel;
			itemInfoScript.init((int)t, ClosePageCallback, this, arg);
			break;
		case UIPageName.VipGift:
			prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Activity/UI_Activity_Vip_Gift", ".prefab", typeof(GameObject));
			obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
			UIActivityVipGift vipGiftScript = obj.GetComponent("UIActivityVipGift") as UIActivityVipGift;
			vipGiftScript.Init((int)t, ClosePageCallback, this);
			break;
		case UIPageName.Gift:
			prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Activity/UI_Activity_Gift", ".prefab", typeof(GameObject));
			obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
			UIActivityGift giftScript = obj.GetComponent("UIActivityGift") as UIActivityGift;
			giftScript.Init((int)t, ClosePageCallback, this);
			break;
		case UIPageName.ActivitySeven:
			prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Activity/UI_Activity_Seven", ".prefab", typeof(GameObject));
			obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
			UIActivitySeven sevenAcScript = obj.GetComponent("UIActivitySeven") as UIActivitySeven;
			sevenAcScript.Init((int)t, ClosePageCallback, this);
			break;
        case UIPageName.Pyramid:
            WSParamsInfoContainer pics = Game.getGame()._wsParamsInfoContainer;
            WSParamsInfo needLevelParams = pics.GetPrototypeWithIDType(WSParamsInfo.IDType.PyramidUpgrade);

            PlayerInfo p1 = Game.getGame()._playerInfo;
            // Players at or above the configured level get the parent pyramid panel. Lower levels
            // get the child panel. CheckPyramidState splits on the same threshold.
            if (p1._level >= needLevelParams._value)
            {
                prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Pyramid/UIPyramidPanel", ".prefab", typeof(GameObject));
    			obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
    			UIPyramidPanel pyramidScript = obj.GetComponent("UIPyramidPanel") as UIPyramidPanel;
    			pyramidScript.init((int)t, ClosePageCallback, this);
            }
            else
            {
                prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Pyramid/UIPyramidChildPanel", ".prefab", typeof(GameObject));
    			obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
    			UIPyramidChildPanel childScript = obj.GetComponent("UIPyramidChildPanel") as UIPyramidChildPanel;
    			childScript.init((int)t, ClosePageCallback, this);
            }
			break;
		case UIPageName.Ranking:
			prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Ranking/UI_paihang_Panel", ".prefab", typeof(GameObject));
			obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
			RankingPanel paihangScript = obj.GetComponent("RankingPanel") as RankingPanel;
			paihangScript.Init((int)t, ClosePageCallback, (ixteTro.RankingType)arg);
			break;
		case UIPageName.Manual:
			prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Manual/UIManualPanel", ".prefab", typeof(GameObject));
			obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.Manual);
			UIManualPanel manualScript = obj.GetComponent("UIManualPanel") as UIManualPanel;
			manualScript.init((int)t, ClosePageCallback, this, (UIManualPanel.TAG)arg);
			break;
		case UIPageName.JADE:
			prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/JADE/UI_Jade_Panel", ".prefab", typeof(GameObject));
			obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.JADE);
			// The jade panel is kept so MsgBoxJadeCall can re-Init it for another table, and so
			// JADE_PUSH_SELF_COMPOSE only refreshes the red dot while it is closed.
			_jadeUI = obj.GetComponent("UIJadePanel") as UIJadePanel;
			_jadeUI.InitBase((int)t, ClosePageCallback);
			_jadeUI.Init(this, arg);
			break;
		case UIPageName.FacebookShare:
			prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/RPG/UI_Fb_Share_Panel", ".prefab", typeof(GameObject));
			obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
			UIFbSharePanel fbSharePanel = obj.GetComponent("UIFbSharePanel") as UIFbSharePanel;
			fbSharePanel.Init();
			break;
        case UIPageName.FortuneWheel:
			prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/FortuneWheel/UIFortuneWheelPanel", ".prefab", typeof(GameObject));
			obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
			UIFortuneWheelPanel wheelPanel = obj.GetComponent("UIFortuneWheelPanel") as UIFortuneWheelPanel;
            wheelPanel.init((int)t, ClosePageCallback, this, arg);
			break;
		case UIPageName.BossInstance:

			prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Group/UIBossInstance", ".prefab", typeof(GameObject));
			obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.BossInstance);
			UIBossInstance bossInstance = obj.GetComponent("UIBossInstance") as UIBossInstance;
			bossInstance.init((int)t, ClosePageCallback, this, arg);
			break;
		case UIPageName.Group:

			prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Group/UIGroupPanel", ".prefab", typeof(GameObject));
			obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.Group);
			UIGroupPanel bossGroup = obj.GetComponent("UIGroupPanel") as UIGroupPanel;
			bossGroup.Init((int)t, ClosePageCallback, arg, closeDel);
			break;
		case UIPageName.Boss:

			prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Group/UIBossPanel", ".prefab", typeof(GameObject));
			obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.Boss);
			UIBossPanel bossPanel = obj.GetComponent("UIBossPanel") as UIBossPanel;
			// objc must be the boss info, as OnFingerDown passes it. Any other object would fail
			// this cast.
			bossPanel.Init((int)t, ClosePageCallback, (ixteTro.BossInfo)objc);
			break;
		}
	}

	/// <summary>
	/// The help panel bypasses OpenPage, so it is not counted as a window. Its null close callback
	/// means ClosePageCallback is never called for it.
	/// </summary>
	public void OpenHelp(){

		GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/RPG/UI_Help_Panel", ".prefab", typeof(GameObject));
		GameObject obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.HelpPanel);
		_helpPanel = obj.GetComponent("UIHelpPanel") as UIHelpPanel;
		_helpPanel.Init(this);
		_helpPanel.InitBase((int)UIPageName.HelpPanel, null);
	}
	
	/// <summary>
	/// Opens the army panel for a given general list, registered with type None and outside the
	/// window count, and keeps it for SetArmyModelDisplay.
	/// </summary>
	public void OpenArmy(List<GeneralInfo> glist, GeneralInfo info, OnDelegateWithNoArgs del = null){
		GameObject armyPrefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Army/UI_Army_Panel", ".prefab", typeof(GameObject));
		GameObject obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, armyPrefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
		UIArmyManage script = obj.GetComponent("UIArmyManage") as UIArmyManage;
		script.Init(glist, info, this, del);
		_armyManage = script;
	}
	
	private void SetArmyModelDisplay(bool b){
		
		if(_armyManage != null){
			_armyManage.SetCardModelDisplay(b);
		}
	}

	public void OpenChat(ChatManage.ChannelTag tag){

		ChatManage.Instance.OpenChatView(tag);
	}
	
	/// <summary>
	/// With 10 needed and 6 left it opens the tag-8888 box and returns false, and the caller must
	/// not go on. A yes in that box leads to BuyStrength through MessageBoxCallback.
	/// </summary>
	public bool CheckStrength(int n){
		PlayerInfo player = Game.getGame()._playerInfo;
		if(player._dailyStrength < n){
			
			string content = Language.Get ("需要{0}体力,还有{1}体力,是否前往购买体力?", n, player._dailyStrength);
			WSMessageBox.DoModal(MessageBoxCallback, 8888, Language.Get ("体力不足"), content, Language.Get ("确定"), Language.Get ("取消"), false);
			return false;
		} else {
			
			return true;
		}
	}
	
	/// <summary>
	/// Ends auto-routing, closes the HUD menus and hides army models while the buy box is up.
	/// CloseBuyStrengthCallback restores them and re-allows opening.
	/// </summary>
	public void BuyStrength(){
		if (_isBuyingStrength) 
		{
			return;
		}

		_isBuyingStrength = true;

		EndAutoRouting();
		_rpgManageUIScript.CloseFunOther();
		_rpgManageUIScript.CloseRewardBtnList();
		SetArmyModelDisplay(false);
		GameObject obj1 = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/RPG/UIBuyStrengthBox", ".prefab", typeof(GameObject));
		GameObject obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, obj1, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
		UIBuyStrengthBox script = obj.GetComponent("UIBuyStrengthBox") as UIBuyStrengthBox;
		script.init(this, CloseBuyStrengthCallback);
	}

	void CloseBuyStrengthCallback()
	{
		_isBuyingStrength = false;
		SetArmyModelDisplay(true);
	}
	
	/// <summary>
	/// A missing wipe item counts as 0. Asking for 3 with 2 held returns false, and asking for n
	/// equal to the count returns true.
	/// </summary>
	public bool CheckWipeItem(int n){
		
		PlayerInfo info = Game.getGame()._playerInfo;
		int count = 0;
		
		CItem citem = info.GetCItemInfoByItemId(Game.getGame()._config.WipeItemId);
		if(citem != null){
			
			count = citem._count;
		}
		
		if(n > count){
			//扫荡卷不足 
			return false;
		} else {
			return true;
		}
	}


	/// <summary>
	/// A shortfall opens the tag-9999 box with army models hidden. MessageBoxCallback shows them
	/// again.
	/// </summary>
	public bool CheckPlayerDiamond(int m){
		
		PlayerInfo info = Game.getGame()._playerInfo;
		if(info._diamond < m){
			SetArmyModelDisplay(false);
			string content = Language.Get("钻石不足,是否前往充值?");
			WSMessageBox.DoModal(MessageBoxCallback, 9999, Language.Get ("提示"), content, Language.Get ("确定"), Language.Get ("取消"), false);
			return false;
		} else {

			return true;
		}
	}

	/// <summary>
	/// Army models come back for any button. Only the first button acts: 9999 opens VIP recharge,
	/// 8888 opens the strength purchase.
	/// </summary>
	private void MessageBoxCallback(int userData, int btIndex){
		SetArmyModelDisplay(true);
		
		if(userData == 9999 && btIndex == WSMessageBoxDefines.ButtonIndex1){
			
			OpenPage(UIPageName.VIPIntro, (int)UIVIPPanel.PageTag.VIPRECHARGE);
		}
		
		if(userData == 8888 && btIndex == WSMessageBoxDefines.ButtonIndex1){
			
			BuyStrength();
		}
	}

	/// <summary>
	/// The mission's type parameter names the target NPC. A scene NPC is recorded only when it is
	/// in this city. Other cities are reached by walking to the gate whose target matches the NPC's
	/// city, and when neither gate matches no route starts.
	/// </summary>
	private void goToMissionNpc(){
		WS3dNpcInfo npcInfo = Game.getGame()._ws3dNpcInfoContainer.GetNpc(Game.getGame()._playerInfo._mainMissionInfo._baseData._typeParam);
		
		foreach(RPGNPCManage nm in _npcList){
			if(nm._npcInfo._id == npcInfo._id){
				
				_missionNpcManage = nm;
				break;
			}
		}
		
		if(npcInfo._city == _rpgCityInfo._id){

			//先走到任务处
			_player.Navigation(npcInfo._position);
			StartAutoRouting();
		} else if(npcInfo._city == _gate1Manage._gateInfo._targetGateId) {
			
			//先走到城门处
			_player.Navigation(_gate1Manage._gateInfo._position);
			StartAutoRouting();
		} else if(npcInfo._city == _gate2Manage._gateInfo._targetGateId) {
			
			_player.Navigation(_gate2Manage._gateInfo._position);
			StartAutoRouting();
		}
	}

	/// <summary>
	/// The nav target is recorded before the _LookAtPage check, so a request made while a page is
	/// open is resumed by ClosePageCallback.
	/// </summary>
	public void MissionClick(){
		
		//任务类型
		_navTarget = NavTarget.Mission;
		if(_LookAtPage)
			return;

		PlayerInfo player = Game.getGame()._playerInfo;

		//为空异常
		if(player._mainMissionInfo == null || player._mainMissionInfo._baseData == null){
			return;
		}

		if(player._mainMissionInfo._baseData._type == WSMissionType.BATTLE){

			//判断是否在出入口处
			if(_standInStageEntry) {

				// At the entry with a BATTLE mission, the stage page opens at the mission's stage
				// and routing stops. Away from it, the player walks to the entry, and UpdateGame's
				// entry edge calls back here.
				if(player._mainMissionInfo._baseData._type == WSMissionType.BATTLE){

					OpenPage (UIPageName.Stage, player._mainMissionInfo._baseData._typeParam);
					
					UIGuideForceMaskManage.DestroyInstance();
				}
					

				if(_fingerClickObj != null) {
					
					_fingerClickObj.transform.position = _player.transform.position;
				}

				EndAutoRouting();
			} else {

				//先走到出入口处
				_player.Navigation(_stageEntryManage.gameObject.transform.position);
				StartAutoRouting();
			}
		} else if(player._mainMissionInfo._baseData._type == WSMissionType.TALK){
			//判断是否在任务NPC处
			if(_standInMissionNPC) {
				
				// At the NPC the talk starts with ShowTalkUIBack as its callback. The NPC
				// reference is cleared so UpdateGame does not start the talk again, and the
				// joystick stays hidden until the talk ends.
				_missionNpcManage.PlaySpeak();
				Game.getGame ().ShowTalkUI(player._mainMissionInfo._baseData._talk1, ShowTalkUIBack, true);
				_missionNpcManage = null;
				
				if(_fingerClickObj != null) {
					
					_fingerClickObj.transform.position = _player.transform.position;
				}

				UIGuideForceMaskManage.DestroyInstance();
				EndAutoRouting();
				Joystick(false);
			} else {
				//先走到任务NPC处
				goToMissionNpc();
			}
		}
	}

	/// <summary>
	/// Only guide steps that name an NPC start routing. An id with no matching NPC in this city
	/// does nothing.
	/// </summary>
	public void ClickNpcGuide() {

		PlayerInfo player = Game.getGame()._playerInfo;
		PGGuideManage guideManage = player._guideManage;
		WSGuideInfo guideInfo = guideManage._curGuide;
		if(guideInfo != null && guideInfo._needNpcId > 0) {

			foreach(RPGNPCManage nm in _npcList){

				if(nm._npcInfo._id == guideInfo._needNpcId){
					
					_guideNpcManage = nm;
					_player.Navigation(_guideNpcManage.transform.position);
					StartAutoRouting();
					break;
				}
			}
		}
	}

	/// <summary>
	/// Marking the NPC as found lets SetGuideUI move past the NPC step to the guide's widget.
	/// </summary>
	private void NpcGuideTalkBack () {

		_rpgManageUIScript.HideNpcGuideUI();
		Game.getGame()._playerInfo._guideManage._findNpc = true;
		SetGuideUI();
		Joystick(true);
	}
	
	/// <summary>
	/// For TALK missions the server is told the talk finished, and its MAIN_MISSION_TALK_FINISH
	/// reply shows the award. For BATTLE, the award shows here and dropResult is cleared. A running
	/// MISSION_TALK guide step is finished either way.
	/// </summary>
	private void ShowTalkUIBack(){
		
		CMainMission missionInfo = Game.getGame()._playerInfo._mainMissionInfo;
		if(missionInfo._baseData._type == WSMissionType.TALK){
			Game.getGame().SendMainMissionTalkFinish();
		} else if(missionInfo._baseData._type == WSMissionType.BATTLE) {
			Game.getGame().SendRequestPlayerMoney(true);
			Game.getGame().ShowAwardUI(Language.Get("完成:{0}", missionInfo._baseData._name), missionInfo.dropResult, ShowAwardUIBack);
			missionInfo.dropResult = null;
		}

		PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;
		if(guideManage.CheckCurGuide(WSGuideType.MISSION_TALK)) {

			guideManage.SendGuideFinish();
			guideManage.FinishCurGuide();
			guideManage.RefreshGuide();
		}

        Joystick(true);
	}
	
	/// <summary>
	/// Advances a finished main mission to the next one and resets the NPC flag, since the next
	/// target differs. The HUD mission label is refreshed either way.
	/// </summary>
	private void ShowAwardUIBack(){
		CMainMission mission = Game.getGame()._playerInfo._mainMissionInfo;
		if(mission._isFinish){
			
			mission.GoToNext();
			_standInMissionNPC = false;
		}

		if(_rpgManageUIScript != null) {
			
			_rpgManageUIScript.updateMissionUI();
		}
	}

	/// <summary>
	/// Talk-award callback. With no guide, it refreshes the guide and either starts mission routing
	/// or shows the new guide. A MISSION_BATTLE guide gets its force mask and continues routing.
	/// </summary>
	private void TalkMissionAwardBack(){
		
		ShowAwardUIBack();
		if(_rpgManageUIScript.IsShowing) {

			PlayerInfo player = Game.getGame()._playerInfo;
			PGGuideManage guide = player._guideManage;
			if(guide._curGuide == null) {

				guide.RefreshGuide();
				if(guide._curGuide == null) {

					MissionClick();
				} else {

					SetGuideUI();
				}
			} else if(guide._curGuide._type == WSGuideType.MISSION_BATTLE) {
				
				UIGuideForceMaskManage.Show();
				MissionClick();
			}
		}
	}
	
	//主角
	public void SendRequestPlayerMove(CMD cmd){
		// Sends the forward vector's x and z as the direction and the x,z position, with y
		// carrying world z as receivers expect. The stream is rewound to 0 after serialising so
		// Send reads the message from its start.
		ixteTro.RoleMoveRequest request = new ixteTro.RoleMoveRequest();
		ixteTro.Tag tag = new ixteTro.Tag();
		tag.x = _player._myTransform.forward.x;
		tag.y = _player._myTransform.forward.z;
		request.direction = tag;
		ixteTro.Tag tag2 = new ixteTro.Tag();
		tag2.x = _player._myTransform.position.x;
		tag2.y = _player._myTransform.position.z;
		request.position = tag2;
		request.timestamp = Game.getGame().getTimeTag ();
		System.IO.Stream body = new System.IO.MemoryStream();
		ProtoBuf.Serializer.Serialize<ixteTro.RoleMoveRequest>(body, request);
		body.Seek(0, System.IO.SeekOrigin.Begin);
		
		Game.getGame().Send((int)cmd, body);
	}

	/// <summary>
	/// Disabling the main camera is what turns off the touch handlers and OpenPage's HUD handling
	/// while a sub-scene is up. Camera.main is re-read here.
	/// </summary>
	private void HideRPGSence() {

		UIRootManage.Instance.SetViewStatus(false);
		_mainCamera = Camera.main;
		if(_mainCamera != null) {

			_mainCamera.enabled = false;
		}

		ChatManage.Instance.CloseSmallChatView();

		if(_noticeUI != null) {

			NGUITools.SetActive(_noticeUI, false);
		}
	}

	/// <summary>
	/// Outside group boss fights, group members may not open a formation. The explore formation
	/// does not hide the city here. An existing formation is reused, otherwise it is loaded.
	/// </summary>
	public void OpenFormation(UIFormationType type, List<WSStageUnitInfo> enemyList = null, OnDelegateWithNoArgs saveDel = null, OnDelegateWithNoArgs specailBackDel = null){
		
		if(type != UIFormationType.Boss) {

			PGGroup playerGroup = Game.getGame()._playerInfo._group;
			if(playerGroup._groupId > 0) {

				WSMessageDlg.DoModal(Language.Get("你当前在组队状态，无法进行此操作"), true);
				return;
			}
		}

		if(type != UIFormationType.Explore) {

			HideRPGSence();
		}

		if(_uiBattleFormation != null) {
			_uiBattleFormation.Show(type, enemyList, saveDel, specailBackDel);
		} else {
			
			StartCoroutine(LoadSceneFormation(type, enemyList, saveDel, specailBackDel));
		}
	}
	
	/// <summary>
	/// Group members are refused. A cached explore scene reopens with all effects, otherwise
	/// LoadSceneExplore loads it from 0.1.
	/// </summary>
	public void OpenExplore() {
		
		PGGroup playerGroup = Game.getGame()._playerInfo._group;
		if(playerGroup._groupId > 0) {
			
			WSMessageDlg.DoModal(Language.Get("你当前在组队状态，无法进行此操作"), true);
			return;
		}

		if(_uiExplore != null) {
			
			HideRPGSence();
			_uiExplore.Show(UIExplore.StageShowType.All_Effect);
		} else {
			
			StartCoroutine(LoadSceneExplore(0.1f));
		}
	}

	/// <summary>
	/// Undoes HideRPGSence: rendering, camera and notice panel come back. The full chat view opens
	/// only when no counted window is open, and the currency display refreshes.
	/// </summary>
	public void CloseInsideSceneBack() {

		UIRootManage.Instance.SetViewStatus(true);
		_mainCamera.enabled = true;
		if(Game.getGame()._windowCount <= 0) {
			
			ChatManage.Instance.OpenChatView();
		}

		if(_noticeUI != null) {

			NGUITools.SetActive(_noticeUI, true);
		}

		if(_playerDataScript != null) {

			_playerDataScript.UpdateInfo();
		}
	}
	
	/// <summary>
	/// A formation opened from explore returns to the explore model view and leaves the city
	/// hidden. Otherwise lighting and the city are restored.
	/// </summary>
	public void CloseFormationBack(){

		if(Game.getGame ()._inExplore) {

			Game.getGame ()._inExplore = false;
			if(_uiExplore != null) {
				
				_uiExplore.Show(UIExplore.StageShowType.Model);
			}
		} else {
			
			InitBackTexture();
			CloseInsideSceneBack();
		}
	}

	/// <summary>
	/// Clearing _uiExplore makes the next OpenExplore load the scene again.
	/// </summary>
	public void CloseExploreBack() {

		InitBackTexture();
		_uiExplore = null;
		CloseInsideSceneBack();
	}

	/// <summary>
	/// Group members are refused. An open world mine is re-initialised at the new hole without
	/// hiding again. Otherwise the city is hidden, music is turned off and the mine loads.
	/// </summary>
	public void OpenWorldMine(int holeId = -1) {

		PGGroup playerGroup = Game.getGame()._playerInfo._group;
		if(playerGroup._groupId > 0) {
			
			WSMessageDlg.DoModal(Language.Get("你当前处于组队状态，无法进入世界矿"), true);
			return;
		}

		if(_worldMine != null) {
			
			_worldMine.Init(CloseWorldMine, holeId, this);
		} else {
			
			HideRPGSence();
			_mainCamera.gameObject.GetComponent<RPGMusicManage>().Off();
			StartCoroutine(LoadSceneWorldMine(CloseWorldMine, holeId));
		}
	}

	/// <summary>
	/// Turns music back on, restores lighting and the city, and drops the mine reference so the
	/// next open loads it fresh.
	/// </summary>
	public void CloseWorldMine() {

		_mainCamera.gameObject.GetComponent<RPGMusicManage>().On();
		InitBackTexture();
		CloseInsideSceneBack();
		_worldMine = null;
	}

	/// <summary>
	/// Unlike the world mine, the city is hidden even when the society mine is reused.
	/// </summary>
	public void OpenSocietyMine() {

		PGGroup playerGroup = Game.getGame()._playerInfo._group;
		if(playerGroup._groupId > 0) {
			
			WSMessageDlg.DoModal(Language.Get("你当前在组队状态，无法进行此操作"), true);
			return;
		}

		HideRPGSence();

		if(_societyMine != null) {
			
			_societyMine.Init(CloseSocietyMine);
		} else {
			
			_mainCamera.gameObject.GetComponent<RPGMusicManage>().Off();
			StartCoroutine(LoadSceneSocietyMine(CloseSocietyMine));
		}
	}

	public void CloseSocietyMine() {

		_mainCamera.gameObject.GetComponent<RPGMusicManage>().On();
		InitBackTexture();
		CloseInsideSceneBack();
		_societyMine = null;
	}

	/// <summary>
	/// Restores the cached lightmaps and the city's fog and ambient colours. Both exponential
	/// density and linear start and end are set, and which one applies depends on
	/// RenderSettings.fogMode, which is not set here.
	/// </summary>
	private void InitBackTexture() {

		LightmapSettings.lightmaps = _lightMapData;
		RenderSettings.fog = true;
		RenderSettings.fogColor = new Color(118f / 255f, 172f / 255f, 218f / 255f);
		RenderSettings.fogDensity = 0.01f;
		RenderSettings.fogStartDistance = 50f;
		RenderSettings.fogEndDistance = 400f;
		RenderSettings.ambientLight = new Color(154f / 255f, 140f / 255f, 120f / 255f);
	}
	
	/// <summary>
	/// Leaves the room and clears auto-routing. Clearing _running makes late server messages and
	/// touches ignored before the Battle scene loads and this object is destroyed.
	/// </summary>
	public void DirectStartBattle() {
		
		Game.getGame ().SendRequestPlayerLeaveRoom ();
		Game.getGame ()._inNavmesh = false;
		_rpgManageUIScript.ShowAutoRouting (false);
		_running = false;

		GameProgress.SetType(GameProgress.GameProgressType.Game_Progress_Battle);
		Game.LoadLevel ("Battle");
		Destroy(gameObject);
	}
	
	private void OnDestroy(){

	}

	/// <summary>
	/// Group members are refused. Otherwise the city is hidden and the battle starts with no
	/// formation step.
	/// </summary>
	public void StartBattleNoFormation() {

		PGGroup playerGroup = Game.getGame()._playerInfo._group;
		if(playerGroup._groupId > 0) {
			
			WSMessageDlg.DoModal(Language.Get("你当前在组队状态，无法进行此操作"), true);
			return;
		}

		HideRPGSence();
		DirectStartBattle();
	}
	
	/// <summary>
	/// The reply to this request is only logged in OnReceiveEvent.
	/// </summary>
	public void SendPvpReq(long id){
		ixteTro.PVPFightStatusRequest request = new ixteTro.PVPFightStatusRequest();
		request.targetRoleId = id;
		
		System.IO.Stream body = new System.IO.MemoryStream();
		ProtoBuf.Serializer.Serialize<ixteTro.PVPFightStatusRequest>(body, request);
		body.Seek(0, System.IO.SeekOrigin.Begin);
		
		Game.getGame().Send((int)CMD.CMD_PVP_REQ, body);
	}
	
	/// <summary>
	/// Dispatches server messages by command. All of them are dropped while _running is false, so
	/// replies arriving before Init or after DirectStartBattle change nothing here.
	/// </summary>
	public void OnReceiveEvent(int cmd, byte[] data){
		if(!_running) {
			return;
		}

		switch ((CMD)cmd) {
			case CMD.GROUP_WILD_BOSS_LIST : {

				ixteTro.GroupWildBossListResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.GroupWildBossListResponse> (Game.BytesToStream (data));

				PlayerInfo info = Game.getGame()._playerInfo;
				// Operations 0 and 1 replay the group's full boss list, and the insert-or-update
				// in AddWildBoss keeps this free of duplicates. Operation 2 removes the listed
				// bosses, and other values are ignored.
				if(response.operate == 0  || response.operate == 1){

					AddWildBoss(info._group.GetWildBossList());
				} else if(response.operate == 2) {

					RemoveWildBoss(response.bosses);
				}
			}
				break;
			case CMD.GROUP_PLAYER_STATE:{

				ixteTro.GroupPlayerStateResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.GroupPlayerStateResponse>(Game.BytesToStream(data));
				SetGroupState();
				break;
			}
				
			case CMD.GROUP_ENTER_FORMAT:{
				
				ixteTro.GroupStartFormatResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.GroupStartFormatResponse>(Game.BytesToStream(data));
				Game.DebugPort(CMD.GROUP_ENTER_FORMAT, response, 1);

				if(response.messageResponse.state != 0){
					
					WSMessageDlg.DoModal(response.messageResponse.msg, true);
				}

				break;
			}
				
			case CMD.GROUP_START_FORMAT_PUSH:{
				
				ixteTro.GroupStartFormatPushResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.GroupStartFormatPushResponse>(Game.BytesToStream(data));
				Game.DebugPort(CMD.GROUP_START_FORMAT_PUSH, response, 1);
				
				PGGroup playerGroup = Game.getGame()._playerInfo._group;
				// The countdown and units are stored on the group, and a PVE_BOSS battle is
				// prepared before the boss formation opens. Boss formations are the one type group
				// members may open.
				playerGroup._groupBattleInfo._bossCountDownTime = response.countDownTime;
				playerGroup._groupBattleInfo._formatUnitList = response.units;

				//为这次战斗做准备
				BattleInfo battle = new BattleInfo();
				battle._type = BattleType.PVE_BOSS;				//战斗类型
				Game.getGame()._battleInfo = battle;

				if(playerGroup._bossInfo == null){

					Debug.LogError("WSBossInfo is null:");
				} else {
					
					//打开阵型
					List<WSStageUnitInfo> stageUnitList = Game.getGame()._wsStageUnitContainer.GetPrototypeListByStageId(playerGroup._bossInfo._stageUnitId);
					OpenFormation(UIFormationType.Boss, stageUnitList);

					PGBulletScreen.GetInstance().Show();
					GroupChatManage.Instance.Open();
				}

				BattleDataAnalysis.GetInstance().InitGroupBoss(response.units);
				break;
			}

			case CMD.JADE_PUSH_SELF_COMPOSE:{

				if(_jadeUI == null) {
					
					CheckJadeState();
				}

				break;
			}
				
			case CMD.ACTIVITY_SOCIETY_BUFF:{

				ixteTro.ActivitySocietyBuffResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.ActivitySocietyBuffResponse>(Game.BytesToStream(data));
				Game.DebugPort(CMD.ACTIVITY_SOCIETY_BUFF, response, 1);

				PGActivitySocietyBuffInfo societyBuffInfo = Game.getGame()._playerInfo._activityInfo._societyBuffInfo;
				
				// Success with isOpen shows the buff marker. Any other reply marks it closed,
				// provided the HUD exists.
				if (response.messageResponse.state == 0 && response.isOpen) {
					
					societyBuffInfo._isOpen = true;
					societyBuffInfo._addBuff = response.addBuff;

					_rpgManageUIScript._activitySocietyBuff.SetActive(true);

				} else if(_rpgManageUIScript != null) {
					
					societyBuffInfo._isOpen = false;
					_rpgManageUIScript._activitySocietyBuff.SetActive(false);
				}

				break;
			}

			case CMD.ACTIVITY_ONLINE_CHECK:{
				ixteTro.ActivityOnlineResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.ActivityOnlineResponse>(Game.BytesToStream(data));
				Game.DebugPort(CMD.ACTIVITY_ONLINE_CHECK, response, 1);
				if (response.messageResponse.state == 0 && response.isOpen) {
					
					_rpgManageUIScript.InitActivityOnline(response.endTime, response.curId);
				} else if(_rpgManageUIScript != null) {
					
					_rpgManageUIScript.ShowOneTimeActivity(_rpgManageUIScript._activityOnline.gameObject, false);
				}

				break;
			}

			case CMD.ACTIVITY_ONLINE_GET:{
				ixteTro.ActivityOnlineAwardResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.ActivityOnlineAwardResponse>(Game.BytesToStream(data));
				Game.DebugPort(CMD.ACTIVITY_ONLINE_GET, response, 1);
				// A claimed online reward updates items, shows the award and asks again for the
				// online state, which shows the next reward's timer.
				if (response.messageResponse.state == 0) {
					
					PlayerInfo info = Game.getGame()._playerInfo;
					info.UpdateItemsByDropresult(response.dropResult, true);

					Game.getGame().ShowAwardUI(Language.Get("在线奖励"), response.dropResult, null);
					Game.getGame().SendActivityOnlineCheck();
				} else {
					
					WSMessageDlg.DoModal(response.messageResponse.msg, true);

					if(_rpgManageUIScript != null) {

						_rpgManageUIScript.ShowOneTimeActivity(_rpgManageUIScript._activityOnline.gameObject, false);
					}
				}

				break;
			}

			case CMD.Tencent_Query:{

				ixteTro.TencentQueryResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.TencentQueryResponse>(Game.BytesToStream(data));
				// A successful query only refreshes the player-data panel.
				if(response.messageResponse.state == 0){

					_playerDataScript.UpdateInfo();
				}
				break;
			}
				
			case CMD.CMD_PVP_REQ:{
				ixteTro.PVPFightStatusResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.PVPFightStatusResponse>(Game.BytesToStream(data));
				Game.DebugPort(CMD.CMD_PVP_REQ, response, 1);
				break;
			}
				
			case CMD.CMD_GET_PLAYER_INFO:{
				
				ixteTro.PlayInfoResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.PlayInfoResponse>(Game.BytesToStream (data));
				// Refreshes the HUD head, the player title, the data panel and the stored login
				// record, each only when present.
				if(response.messageResponse.state == 0) {
					if(_rpgManageUIScript != null) {

						_rpgManageUIScript.updateHeadUI();
					}

					if(_player != null) {

						_player.UpdateTitle();
					}

					if(_playerDataScript != null) {

						_playerDataScript.UpdateInfo();
					}

					UpdateUserLoginRecord();
				}
				break;
			}
				
			case CMD.CMD_PLAYER_MONEY_CHECK:{
				
				ixteTro.PlayerMoneyResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.PlayerMoneyResponse>(Game.BytesToStream (data));
				if(response.messageResponse.state == 0 && _playerDataScript != null){

					_playerDataScript.UpdateInfo();
				}
				break;
			}
				
			case CMD.CMD_PUSH_COIN:{
				
				if(_playerDataScript != null){
					
					_playerDataScript.UpdateInfo();
				}
				break;
			}
				
			case CMD.CMD_ROLE_MODIFY_ICON:{
				
				ixteTro.RoleChangeIconResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.RoleChangeIconResponse>(Game.BytesToStream(data));
				Game.DebugPort(CMD.CMD_ROLE_MODIFY_ICON, response, 1);
				// On success the icon and model update and player info is requested again. The
				// server's message is shown whatever the result.
				if (response.messageResponse.state == 0) {
					
					PlayerInfo info = Game.getGame()._playerInfo;
					info.IconId = response.iconId;
					
					if(_player != null){
						_player.UpdateModel(info._modelPath, info._modelQualityLevel);
					}

					Game.getGame().SendRequestPlayerInfo(false);
				}

				WSMessageDlg.DoModal(response.messageResponse.msg, true);
				break;
			}
				
			case CMD.CMD_GENERAL_RESOLVE:{
				
				ixteTro.OfficerResolveResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.OfficerResolveResponse>(Game.BytesToStream(data));
				if (response.messageResponse.state == 0) {
					
					PlayerInfo info = Game.getGame()._playerInfo;
					info.IconId = response.roleIcon;
					info._modelQualityLevel = (ixteTro.OfficerQualityLevel)response.roleIconCode;
					
					if(_player != null){
						_player.UpdateModel(info._modelPath, info._modelQualityLevel);
					}
				}
				
				break;
			}
				
			case CMD.CMD_OTHER_ROLE_MOVE_INFO:{
				ixteTro.OtherRoleMoveInfosResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.OtherRoleMoveInfosResponse>(Game.BytesToStream(data));
				Game.DebugPort(CMD.CMD_OTHER_ROLE_MOVE_INFO, response, 1);
				
				InitOtherRole(response.roleMoveInfo);
				break;
			}
				
			case CMD.CMD_ROLE_MOVE:{
				ixteTro.RoleMoveResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.RoleMoveResponse>(Game.BytesToStream(data));
				RPGPlayerManage other = FindOtherPlayer(response.roleId);
				
				if(other != null){
					Vector3 direction = new Vector3(response.direction.x, 0, response.direction.y);
					Vector3 pos = new Vector3(response.position.x, 0, response.position.y);

					// Remote movers head 1000 units along their direction at 85% of the configured
					// speed: with a speed of 5 they move at 4.25.
					other.Move(pos + direction * 1000, Game.getGame()._config._RPGPlayerMoveSpeed * 0.85f);
				} else {
					
					Debug.LogError("roleId : " + response.roleId + "not found !");
				}
				break;
			}
				
			case CMD.CMD_ROLE_MOVE_STOP:{

				ixteTro.RoleStopResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.RoleStopResponse>(Game.BytesToStream(data));
				RPGPlayerManage other = FindOtherPlayer(response.roleId);
				
				if(other) {
					Vector3 pos = new Vector3(response.position.x, 0, response.position.y);
					// A stop point more than 1 unit away (squared distance over 1) is walked to at
					// full speed. Closer, the role just stops.
					if(other.SqrDistance(pos) > 1) {
						
						other.Move(new Vector3(response.position.x, 0, response.position.y), Game.getGame()._config._RPGPlayerMoveSpeed);
					} else {

						other.StopMove();
					}
				} else {

					Debug.LogError("roleId : " + response.roleId + "not found !");
				}
				break;
			}
				
			case CMD.CMD_ROLE_INTO_ROOM:{
				
				ixteTro.RoleIntoInfoResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.RoleIntoInfoResponse>(Game.BytesToStream(data));
				Game.DebugPort(CMD.CMD_ROLE_INTO_ROOM, response, 1);
				// Our own roleId completes the scene setup. Any other role is added standing still
				// at the given position, and a second entry for one already present is only
				// logged.
				if (response.role.roleId == Game.getGame ()._roleID) {

					Vector3 pos = new Vector3(response.position.x, 0, response.position.y);
					InitPlayer(pos);
					InitFinish ();
				} else {
					
					RPGPlayerManage other = FindOtherPlayer(response.role.roleId);
					
					if(other == null) {
						Debuger.Log(response.role.roleId + "  " + response.role.roleName + " 进入房间");
						
						ixteTro.OtherRoleMoveInfo info = new ixteTro.OtherRoleMoveInfo();
						info.role = response.role;
						info.direction = new ixteTro.Tag();
						info.position = response.position;
						info.roleMoveType = ixteTro.RoleMoveType.roleStop;
						info.roleTitleId = response.roleTitleId;
						
						AddOtherPlayer(info, new Vector3(response.position.x, 0, response.position.y), Vector3.zero, ixteTro.RoleMoveType.roleStop);
					} else {
						
						Debug.LogError("roleId : " + response.role.roleId + "重复进入房间");
					}
				}
				break;
			}
				
			case CMD.CMD_ROLE_LEAVE_ROOM:{
				
				ixteTro.RoleLeaveInfoResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.RoleLeaveInfoResponse>(Game.BytesToStream(data));
				Game.DebugPort(CMD.CMD_ROLE_LEAVE_ROOM, response, 1);
				// Leaving roles are removed, and unknown ones are logged.
				RPGPlayerManage other = FindOtherPlayer(response.roleId);
				if(other != null) {
					RemoveOtherPlayer(response.roleId);
				} else {
					
					Debug.LogError("roleId : " + response.roleId + "not found !");
				}
				break;
			}
				
			case CMD.MAIN_MISSION_TALK_FINISH:{
				
				ixteTro.MainMissionTalkFinishResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.MainMissionTalkFinishResponse>(Game.BytesToStream(data));
				// With drops, items update and the award shows, then TalkMissionAwardBack runs.
				// Without drops it runs at once. Failures show the server message.
				if(response.messageResponse.state == 0){
					
					if(response.dropResult != null){
						
						PlayerInfo info = Game.getGame()._playerInfo;
						info.UpdateItemsByDropresult(response.dropResult, true);
						
						WSMainMissionInfo missionInfo = Game.getGame()._playerInfo._mainMissionInfo._baseData;
						if(missionInfo != null){
							
							Game.getGame().SendRequestPlayerMoney(true);
							Game.getGame().ShowAwardUI(Language.Get ("完成:{0}",missionInfo._name), response.dropResult, TalkMissionAwardBack);
						}
					} else {
						
						TalkMissionAwardBack();
					}
				} else {
					
					WSMessageDlg.DoModal(response.messageResponse.msg, true);
				}
				break;
			}
            
			case CMD.FIEF_PUSH_PACKET:{
                Game.getGame()._playerInfo._fiefInfo._isNewRed = true;

                break;
            }

			case CMD.MAIL_ALL:

				CheckFuncState();
				break;
				
			case CMD.MAIL_RECEIVE:
				
				CheckFuncState();
				break;
				
			case CMD.CONTACTS_WISH_LIST:
				
				CheckFuncState();
				break;

			case CMD.CONTACTS_CONFIRML_LIST:
				
				CheckFuncState();
				break;

			case CMD.RECEIVE_MISSION:{
				
				ixteTro.MissionResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.MissionResponse>(Game.BytesToStream(data));
				
				bool needRefresh = false;
				// Finished main missions with a pending award go through the award flow, and
				// dropResult is cleared. Any non-main mission triggers one red-dot recount after
				// the loop.
				foreach(ixteTro.ProtoMissionInfo info in response.missionInfos){
					
					if(info.type == ixteTro.MissionType.mainMission){
						
						CMainMission missionInfo = Game.getGame()._playerInfo._mainMissionInfo;
						//检查任务是否完成
						if(missionInfo._isFinish && missionInfo._baseData != null && missionInfo.dropResult != null){
							
							if(Game.getGame().CheckDropResult (missionInfo.dropResult)) {
								
								ShowAwardUIBack();
							} else {
								
								Game.getGame().ShowAwardUI(Language.Get("完成:{0}", missionInfo._baseData._name), missionInfo.dropResult, ShowAwardUIBack);
							}
							
							missionInfo.dropResult = null;
						} else {

							// A new or unfinished step, or one without an award: the label names it.
							_rpgManageUIScript.updateMissionUI();
						}
					} else {
						
						needRefresh = true;
					}
				}

				if(needRefresh)
					CheckMissionState();
				break;
			}
				
			case CMD.MISSION_DAILY:{
				
				ixteTro.DailyMissionResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.DailyMissionResponse>(Game.BytesToStream(data));
				if(response.messageResponse.state == 0) {
					
					CheckMissionState();
				}
				break;
			}
				
			case CMD.MISSION_DAILY_PUSH:{
				
				CheckMissionState();
				break;
			}

			case CMD.STORE_BLACK_BUSINESSMAN:
			{
				StartCoroutine(CheckBlackBusinessman());
				break;
			}
			
			case CMD.STORE_CHECK_STATE:
			{
				StartCoroutine(CheckBlackBusinessman());
				break;
			}
				
			case CMD.GET_PUB_INFO:
			{	
				ixteTro.ShowPubResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.ShowPubResponse>(Game.BytesToStream(data));
				if(response.messageResponse.state == 0){

					PlayerInfo pi = Game.getGame()._playerInfo;
					pi._pubInfoList = response.pubInfos;

					pi._holyItemIdList.Clear();
					// Ids are ';'-separated, and entries that fail to parse become 0: "12;;7"
					// gives 12, 0, 7.
					string[] strs = response.itemIds.Split(new char[]{';'});
					for(int i=0;i<strs.Length;i++){
						int itemId = 0;
						int.TryParse(strs[i], out itemId);
						pi._holyItemIdList.Add(itemId);
					}
					
					WSPubDrawContainer pdc = Game.getGame()._wsPubDrawContainer;
					bool needUpdate = false;
					WSPubDrawInfo pdi = pdc.GetPrototypeByDrawType(DrawType.Money, 1);
					ixteTro.PubInfo pInfo = pi.GetPubInfo(pdi._id);
					// The draw red dot shows when the money draw's timer has run out and it has
					// been used fewer than 5 times. Otherwise it falls back to checking whether
					// the diamond draw's timer has run out.
					if(pInfo.leftTime <= 0 && pInfo.count < 5){//达到五次不再显示
						needUpdate = true;
					}

					if(!needUpdate) {

						pdi = pdc.GetPrototypeByDrawType(DrawType.Diamond, 1);
						pInfo = pi.GetPubInfo(pdi._id);
						if(pInfo.leftTime <= 0){
							needUpdate = true;
						}
					}

					Global.SetObjectUpdateState(_rpgManageUIScript._btnDraw, needUpdate);
				}
				break;
			}

			case CMD.ACTIVITY_GIFT_INIT:
			{
				PGActivityManage pga = Game.getGame()._playerInfo._activityInfo;
				_rpgManageUIScript.ShowOneRewardBtn(_rpgManageUIScript._btnGift, pga._giftInfo != null);
				CheckAwardBtnState();
				break;
			}

			case CMD.ACTIVITY_VIP_GIFT_INIT:
			{
				PGActivityManage pga = Game.getGame()._playerInfo._activityInfo;
				_rpgManageUIScript.ShowOneRewardBtn(_rpgManageUIScript._btnVipGift, pga._vipGiftInfo != null);
				CheckAwardBtnState();
				break;
			}

			case CMD.ACTIVITY_SEVEN_INIT:
			{
				PGActivityManage pga = Game.getGame()._playerInfo._activityInfo;
				_rpgManageUIScript.ShowOneTimeActivity(_rpgManageUIScript._btnSeven, pga._sevenInfo != null);
				CheckActivitySevenState();
				break;
			}

			case CMD.TITLE_CHANGE:
			{
				ixteTro.TitleChangeResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.TitleChangeResponse>(Game.BytesToStream(data));
				Game.DebugPort(CMD.TITLE_CHANGE, response, 1);
				if(response.messageResponse.state == 0)
				{
					Game.getGame()._playerInfo._playerTitleMG._curTitleID = response.titleId;
					_player._playerTitle.UpdateTitle(response.titleId);
				}
				break;
			}

			case CMD.TITLE_REPLACE:
			{
				ixteTro.TitleReplaceResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.TitleReplaceResponse>(Game.BytesToStream(data));
				Game.DebugPort(CMD.TITLE_REPLACE, response, 1);
				if(Game.getGame()._playerInfo._playerTitleMG._curTitleID == response.oldTitle)
				{
					Game.getGame()._playerInfo._playerTitleMG._curTitleID = response.replaceTitle;
					_player._playerTitle.UpdateTitle(response.replaceTitle);
				}
				break;
			}

			case CMD.GLOBAL_INSTANCE_STATE:
			{
				//命令响应才刷新
				ixteTro.GlobalInstanceStateResponse response = ProtoBuf.Serializer.Deserialize<ixteTro.GlobalInstanceStateResponse>(Game.BytesToStream(data));
				if(response.messageResponse.state == 0) {

					// The battle-menu dot lights when any listed feature reports something new or
					// the fief has a new packet. The society button lights for mine robbery or a
					// society invite.
					bool canOpenNew = response.Arena || response.Explore || response.Fief || response.Instance || 
						response.Proving || response.Tactic || Game.getGame()._playerInfo._fiefInfo._isNewRed;

					Global.SetObjectUpdateState (_rpgManageUIScript._btnFunBattle, canOpenNew);
					Global.SetObjectUpdateState(_rpgManageUIScript._btnSociety.gameObject, response.RobMine || response.isSocietyInvite);
				}

				break;
			}
            
            case CMD.PYRAMID_PARENT_REWARD_LIST:
            {
                // All three pyramid messages recompute the same reward check for the pyramid
                // button.
                PlayerInfo p = Game.getGame()._playerInfo;
                bool canGetReward = p._pyramid.CheckHasReward();
                Global.SetObjectUpdateState(_rpgManageUIScript._btnPyramid, canGetReward);
                break;
            }

            case CMD.PYRAMID_CHILD_LIST:
            {
                PlayerInfo p = Game.getGame()._playerInfo;
                bool canGetReward = p._pyramid.CheckHasReward();
                Global.SetObjectUpdateState(_rpgManageUIScript._btnPyramid, canGetReward);
                break;
            }

            case CMD.PYRAMID_GET_REWARD:
            {
                PlayerInfo p = Game.getGame()._playerInfo;
                bool canGetReward = p._pyramid.CheckHasReward();
                Global.SetObjectUpdateState(_rpgManageUIScript._btnPyramid, canGetReward);
                break;
            }
		default:
			break;
		}
	}

	/// <summary>
	/// Stores the server, role, level and the icon looked up from the player's IconId into the
	/// persistent login record.
	/// </summary>
	private void UpdateUserLoginRecord(){
		PlayerInfo p = Game.getGame()._playerInfo;
		
		UserLoginInfo info = new UserLoginInfo();
		info._roleId = p._roleId;
		info._name = p._nickName;
		info._lv = p._level;
		info._serverId = LoginController.Instance._curLoginServer._id;
		
		WSGeneralInfo g = Game.getGame()._wsGeneralInfoContainer.GetPrototype(p.IconId);
		info._iconName = g._icon;
		info._userId = LoginController.Instance._userId;
		
		UserLoginRecord.Instance.UpdateRecord(info);
	}

	/// <summary>
	/// The mission button dot lights when any other, daily or achievement mission is finished. Each
	/// list stops at its first hit.
	/// </summary>
	public void CheckMissionState() {

		PlayerInfo player = Game.getGame()._playerInfo;
		bool isShowFlag = false;
		foreach(COtherMission cmi in player._otherMissionList){

			if(cmi._isFinish){

				isShowFlag = true;
				break;
			}
		}

		foreach(COtherMission cmi in player._dailyMissionList){
			
			if(cmi._isFinish){
				
				isShowFlag = true;
				break;
			}
		}

		foreach(CMissionBase cmi in player._achievementMissionList){
			
			if(cmi._isFinish){
				
				isShowFlag = true;
				break;
			}
		}
		
		Global.SetObjectUpdateState(_rpgManageUIScript._btnBranchMission, isShowFlag);
	}

	/// <summary>
	/// Unread mail counts only while mail is unlocked, so locked mail cannot light the parent
	/// button. Friend activity means pending requests, or wishes while strength gifts are still
	/// below the maximum. The shared menu button lights when either is true.
	/// </summary>
	private void CheckFuncState() {
		
		bool isShowFlag = false;
		PlayerInfo player = Game.getGame()._playerInfo;
		
		foreach(ixteTro.EmailInfo mi in player._mailList){
			
			if(!mi.emailIsRead){
				
				isShowFlag = true;
				break;
			}
		}

		if(Game.getGame().CheckOpen (WSOpenType.MAIL, false)) {
			
			Global.SetObjectUpdateState(_rpgManageUIScript._btnMail.gameObject, isShowFlag);
		} else {
			
			isShowFlag = false;
		}
		
		bool isFriendShowFlag = false;
		if(player._contactsWishList.Count > 0 && player._getStrengthCount < player._contactsMax) {
			
			isFriendShowFlag = true;
		}
		
		if(player._contactsRequestList.Count > 0) {
			
			isFriendShowFlag = true;
		}

		Global.SetObjectUpdateState(_rpgManageUIScript._btnFriend.gameObject, isFriendShowFlag);

		if(isShowFlag || isFriendShowFlag) {

			Global.SetObjectUpdateState(_rpgManageUIScript._btnFunOther, true);
		} else {
			
			Global.SetObjectUpdateState(_rpgManageUIScript._btnFunOther, false);
		}
	}
	
	/// <summary>
	/// The reward button lights when any of sign-in, the gift or the VIP gift is lit. Each one also
	/// sets its own button.
	/// </summary>
	private void CheckAwardBtnState() {
		
		PlayerInfo player = Game.getGame()._playerInfo;
		bool rewardFlag = false;
		
		//签到
		if (player._signType == ixteTro.SignDataType.none) {
			rewardFlag = true;
			Global.SetObjectUpdateState(_rpgManageUIScript._btnSign, true);
		} else {
			
			Global.SetObjectUpdateState(_rpgManageUIScript._btnSign, false);
		}
		
		//特惠礼包
		PGActivityManage pga = player._activityInfo;
		if (pga != null && pga._giftInfo != null && pga._giftInfo.IsCanBuy()) {
			
			rewardFlag = true;
			Global.SetObjectUpdateState(_rpgManageUIScript._btnActivityGift, true);
		} else {
			
			Global.SetObjectUpdateState(_rpgManageUIScript._btnActivityGift, false);
		}
		
		//vip礼包
		if (pga != null && pga._vipGiftInfo != null && pga._vipGiftInfo.IsCanBuy()) {
			
			rewardFlag = true;
			Global.SetObjectUpdateState(_rpgManageUIScript._btnActivityVipGift, true);
		} else {
			
			Global.SetObjectUpdateState(_rpgManageUIScript._btnActivityVipGift, false);
		}
		
		Global.SetObjectUpdateState(_rpgManageUIScript._btnReward, rewardFlag);
	}

	/// <summary>
	/// Lights only when tech is unlocked and a positive stone need is covered, for example 30
	/// needed with 35 hammers. A need of 0 or less never lights it.
	/// </summary>
	private void CheckTechnologyState() {
		PlayerInfo player = Game.getGame()._playerInfo;
		bool flag = false;
		if(Game.getGame().CheckOpen(WSOpenType.TECH, false)) {

			int stoneNeed = player._tech.GetMostStoneNeed();
			if(stoneNeed > 0 && player._hammer >= stoneNeed) {
				flag = true;
			}
		}

		Global.SetObjectUpdateState(_rpgManageUIScript._btnTech.gameObject, flag);
	}

	private void CheckJadeState() {
		PGJadeInfo jadeInfo = Game.getGame()._playerInfo._jadeInfo;
		Global.SetObjectUpdateState(_rpgManageUIScript._btnJade.gameObject, jadeInfo.ShowRedPoint());
	}

	private void CheckCardState() {
		PlayerInfo player = Game.getGame()._playerInfo;
		bool flag = player.CheckGeneralChipCompose();
		Global.SetObjectUpdateState(_rpgManageUIScript._btnAllCards, flag);
	}

	/// <summary>
	/// Checks in order: a free general, better equipment, then a new companion. The first hit
	/// lights the army icon and, for the last two, stores the general for the army panel. With
	/// none, the stored general is cleared.
	/// </summary>
	private void CheckArmyState() {
		PlayerInfo player = Game.getGame()._playerInfo;

		if(player.HasNewBattleGeneral())
		{
			_rpgManageUIScript.UpdateArmyIconState(true);
			return;
		}

		GeneralInfo info = player.CheckBetterEquip ();
		if(info != null) {
			
			Game.getGame()._generalNeedPromote = info;
			_rpgManageUIScript.UpdateArmyIconState(true);
			return;
		} 

		info = player.CheckNewAccompany ();
		if(info != null) {
			
			Game.getGame()._generalNeedPromote = info;
			_rpgManageUIScript.UpdateArmyIconState(true);
            return;
		}

		_rpgManageUIScript.UpdateArmyIconState(false);
		Game.getGame()._generalNeedPromote = null;
	}

	/// <summary>
	/// When the client config's check flag is set, the activity button is hidden outright.
	/// Otherwise its dot follows whether any activity has an award.
	/// </summary>
	private void CheckActivityState() {

		if(LCClientConfig.Instance._clientConfig._isAppleCheck) {

			NGUITools.SetActive(_rpgManageUIScript._btnActivity, false);
			return;
		}

		PGActivityManage pga = Game.getGame()._playerInfo._activityInfo;
		if (pga.HasAwardActivity()) {

			Global.SetObjectUpdateState (_rpgManageUIScript._btnActivity, true);
		} else {

			Global.SetObjectUpdateState (_rpgManageUIScript._btnActivity, false);
		}
	}

	private void CheckActivitySevenState() {

		PGActivitySevenInfo sevenInfo = Game.getGame()._playerInfo._activityInfo._sevenInfo;
		if (sevenInfo != null && sevenInfo.HasAward()) {
			
			Global.SetObjectUpdateState (_rpgManageUIScript._btnSeven, true);
		} else {
			
			Global.SetObjectUpdateState (_rpgManageUIScript._btnSeven, false);
		}
	}

    /// <summary>
    /// At or above the upgrade level the child list is requested. Below it, a bound player requests
    /// the parent rewards. Otherwise the dot is cleared at once. The PYRAMID_* replies set the dot.
    /// </summary>
    private void CheckPyramidState()
    {
        PlayerInfo p = Game.getGame()._playerInfo;
        WSParamsInfoContainer pics = Game.getGame()._wsParamsInfoContainer;
        WSParamsInfo needLevelParams = pics.GetPrototypeWithIDType(WSParamsInfo.IDType.PyramidUpgrade);

        if (p._level >= needLevelParams._value)
        {
            Game.getGame().SendRequestPyramidChildList();
        }
        else if (p._pyramid._bindState)
        {
            Game.getGame().SendRequestPyramidParentRewardList();
        }
        else
        {
            Global.SetObjectUpdateState(_rpgManageUIScript._btnPyramid, false);
        }
    }

	/// <summary>
	/// Runs once per Init. Each list request is skipped when the player's *_Finished flag shows it
	/// already loaded this session. Local red-dot checks use cached data at once, and server
	/// replies refresh them later.
	/// </summary>
	void CheckPageTagIconState()
	{
		PlayerInfo player = Game.getGame()._playerInfo;
		//任务
		Game.getGame().SendRequestDailyMission();
		CheckMissionState();
		
		//邮件
		if(Game.getGame().CheckOpen(WSOpenType.MAIL, false) && !player._requestMailListFinished) {
			
			Game.getGame().SendRequestMailAll();
		}
		
		CheckFuncState();
		
		//联系人
		if(!player._requestContactsListFinished) {
			
			Game.getGame().SendRequestContactsList();
		}
		
		if(!player._requestContactsWishListFinished) {
			
			Game.getGame().SendRequestContactsWishList();
		}
		
		if(!player._requestContactsRequestListFinished) {
			
			Game.getGame().SendRequestContactsRequestList();
		}

		//进入RPG界面请求红点信息
		if(Game.getGame().CheckOpen(WSOpenType.ARENA, false)) {

			Game.getGame().SendArenaInit(true);
		}

		if(Game.getGame().CheckOpen(WSOpenType.FIEF, false)) {

			Game.getGame().SendAllFief();
		}

        CheckAwardBtnState();
		CheckTechnologyState();
		CheckJadeState();

        Game.getGame().SendRequestPubInfo();

		CheckCardState();
		CheckArmyState();
		CheckActivityState();

		Game.getGame().SendRequestGlobalInstanceState();

        CheckPyramidState();
	}
	
	//心跳更新
	private void UpdatePlayerPosition(){
		// Sends only when the character's state changed since the last tick: moving sends
		// ROLE_MOVE, idle sends ROLE_MOVE_STOP and hides the auto-route indicator. ResetChange
		// makes each change go out once.
		if(_player != null && _player.IsChange()){
			if(_player.Status == RPGPlayerStatus.RPGPLAYER_STATUS_MOVE){
				
				SendRequestPlayerMove(CMD.CMD_ROLE_MOVE);
			} else if(_player.Status == RPGPlayerStatus.RPGPLAYER_STATUS_IDLE){
				
				SendRequestPlayerMove(CMD.CMD_ROLE_MOVE_STOP);
				_rpgManageUIScript.ShowAutoRouting(false);
			}
			_player.ResetChange();
		}
	}

	/// <summary>
	/// The nav target is recorded first. Already inside, the page opens unless it is up. Otherwise
	/// the player routes there, and the sky-ladder NPC is flagged so UpdateGame opens the page on
	/// arrival.
	/// </summary>
	public void GoToSkyLadder() {

		_navTarget = NavTarget.SkyLadder;
		if(_player != null && _skyLadderManage != null) {

			if(_skyLadderManage._standInside) {
				
				if(!_skyLadderManage._isUiShowing) {

					OpenPage (UIPageName.SkyLadder, -1);
				}
			} else {

				StartAutoRouting();
				_skyLadderManage._inNavmesh = true;
				_player.Navigation(_skyLadderManage.gameObject.transform.position);
			}
		}
	}

	public void SetGuideUI() {

		// Returns while a guide or award UI is already up. Otherwise the current guide is
		// refreshed, and a skippable guide is finished before this method runs again for the next
		// one.
		if(UIGuideNewManage._instance != null || UIAwardManage.IsShowing()) {
			
			return;
		}

		if(_rpgManageUIScript != null) {

			_rpgManageUIScript.UpdateGuide();
		}

		PlayerInfo player = Game.getGame()._playerInfo;
		PGGuideManage guide = player._guideManage;
		if(guide._curGuide == null) {
			
			guide.RefreshGuide();
		}

		WSGuideInfo curGuide = guide._curGuide;
		if(curGuide != null) {

			if(guide.NeedSkipGuide()) {
				
				guide.SendGuideFinish();
				guide.FinishCurGuide();
				SetGuideUI();
				return;
			}

			EndAutoRouting();
			// A guide that needs an NPC first shows the NPC hint until NpcGuideTalkBack sets
			// _findNpc. The first card-draw guide uses the configured first talk and sound.
			if(curGuide._needNpcId > 0 && !guide._findNpc) {
				
				_guideNpcManage = null;
				foreach(RPGNPCManage nm in _npcList){
					
					if(nm._npcInfo._id == curGuide._needNpcId){

						_rpgManageUIScript.ShowNpcGuideUI(nm._npcInfo._name);
						break;
					}
				} 

				if(curGuide._type == WSGuideType.CARD_DRAW_1) {
					
					UIGuideNewManage.Show(Game.getGame()._config._guideFirstTalk, _rpgManageUIScript._npcGuideUI, null, true);
					StartCoroutine(PlayGuideSound(Game.getGame()._config._guideFirstTalkSound));
				} else {

					UIGuideNewManage.Show(string.Empty, _rpgManageUIScript._npcGuideUI, null, true);
				}

				return;
			}

			// Each guide type highlights the HUD widget it teaches and plays its sound. Types not
			// listed are finished at once and the next guide is tried.
			switch(curGuide._type) {
				
				case WSGuideType.CARD_DRAW_1 : {

					UIGuideNewManage.Show(curGuide._talkBegin, _rpgManageUIScript._btnDraw, null, true);
					StartCoroutine(PlayGuideSound(curGuide._talkBeginSound));
					break;
				}
				
				case WSGuideType.CARD_DRAW_2 : {
					
					UIGuideNewManage.Show(curGuide._talkBegin, _rpgManageUIScript._btnDraw, null, true);
					StartCoroutine(PlayGuideSound(curGuide._talkBeginSound));
					break;
				}
				
				case WSGuideType.ARMY_EDIT : {

					// The army-edit step is finished without showing anything when a general
					// already fills position 2.
					GeneralInfo generalInfo = Game.getGame()._playerInfo.GetGeneralWithPos(GeneralPosition.POSITION_2);
					if(generalInfo == null) {
						
						UIGuideNewManage.Show(curGuide._talkBegin, _rpgManageUIScript._btnArmy, null, true);
						StartCoroutine(PlayGuideSound(curGuide._talkBeginSound));
					} else {
						
						guide.SendGuideFinish();
						guide.FinishCurGuide();
						SetGuideUI();
					}
					break;
				}
				
				case WSGuideType.CHANGE_MODEL : {

					GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Player/UIChooseIconPanel", ".prefab", typeof(GameObject));
					GameObject obj = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
					UIChooseIconPanel script = obj.GetComponent("UIChooseIconPanel") as UIChooseIconPanel;
					script.init(ChooseIconCallback, SetGuideUI, player.IconId, Language.Get ("选择人物形象"));
					StartCoroutine(PlayGuideSound(curGuide._talkBeginSound));
					break;
				}
				
				case WSGuideType.MISSION_TALK : {

					UIGuideNewManage.Show(curGuide._talkBegin, _rpgManageUIScript._btnMainMission, null, true);
					StartCoroutine(PlayGuideSound(curGuide._talkBeginSound));
					break;
				}
				
				case WSGuideType.MISSION_BATTLE : {
					UIGuideNewManage.Show(string.Empty, _rpgManageUIScript._btnMainMission, null, true);
					break;
				}
				
				case WSGuideType.STAGE_2 : {

					UIGuideNewManage.Show(string.Empty, _rpgManageUIScript._btnMainMission, null, true);
					break;
				}
				
				case WSGuideType.STAGE_3 : {

					UIGuideNewManage.Show(string.Empty, _rpgManageUIScript._btnMainMission, null, true);
					break;
				}
				
				case WSGuideType.STAGE_4 : {

					UIGuideNewManage.Show(string.Empty, _rpgManageUIScript._btnMainMission, null, true);
					break;
				}
				
				case WSGuideType.ARMY_EQUIP : {
					Game.getGame()._generalNeedPromote = player.CheckBetterEquip();
					UIGuideNewManage.Show(curGuide._talkBegin, _rpgManageUIScript._btnArmy, null, true);
					StartCoroutine(PlayGuideSound(curGuide._talkBeginSound));
					break;
				}
				
				case WSGuideType.CARD_UPGRADE : {
					
					UIGuideNewManage.Show(curGuide._talkBegin, _rpgManageUIScript._btnArmy, null, true);
					StartCoroutine(PlayGuideSound(curGuide._talkBeginSound));
					break;
				}
				
				case WSGuideType.EQUIP_UPGRADE : {

					Game.getGame()._generalNeedPromote = player.CheckEquipUpgrade();
					UIGuideNewManage.Show(curGuide._talkBegin, _rpgManageUIScript._btnArmy, null, true);
					StartCoroutine(PlayGuideSound(curGuide._talkBeginSound));
					break;
				}

				case WSGuideType.EQUIP_COMPOSE : {

					Game.getGame()._generalNeedPromote = player.CheckRecommendEquipCompose();
					UIGuideNewManage.Show(curGuide._talkBegin, _rpgManageUIScript._btnArmy, null, true);
					StartCoroutine(PlayGuideSound(curGuide._talkBeginSound));
					break;
				}
				
				case WSGuideType.GENERAL_4 : {
					
					UIGuideNewManage.Show(curGuide._talkBegin, _rpgManageUIScript._btnArmy, null, true);
					StartCoroutine(PlayGuideSound(curGuide._talkBeginSound));
					break;
				}
				
				case WSGuideType.ARENA : {

					UIGuideNewManage.Show(curGuide._talkBegin, _rpgManageUIScript._btnFunBattle, null, false);
					StartCoroutine(PlayGuideSound(curGuide._talkBeginSound));
					break;
				}
				
				case WSGuideType.MONEY_TREE : {
					
					UIGuideNewManage.Show(curGuide._talkBegin, _playerDataScript._moneyItem.gameObject, _playerDataScript._moneyItem._plusButton.gameObject, true);
					StartCoroutine(PlayGuideSound(curGuide._talkBeginSound));
					break;
				}
				
				case WSGuideType.TECH : {
					// Step 1 of the tech and famous guides moves to step 2. If the menu is closed
					// its button is highlighted, otherwise the HUD guides the item inside.
					if(guide.CheckCurGuide(WSGuideType.TECH, 1)){
						
						guide.SetStep(2);
						if(!_rpgManageUIScript._funShow) {
							
							UIGuideNewManage.Show(curGuide._talkBegin, _rpgManageUIScript._btnFun, null, true);
							StartCoroutine(PlayGuideSound(curGuide._talkBeginSound));
						} else {
							
							_rpgManageUIScript.SetGuideUI(true);
						}
					}
					break;
				}

				case WSGuideType.STAGE_ACTIVITY : {

					UIGuideNewManage.Show(curGuide._talkBegin, _rpgManageUIScript._btnFunBattle, null, false);
					StartCoroutine(PlayGuideSound(curGuide._talkBeginSound));
					break;
				}

				case WSGuideType.Team_Boss : {
					
					UIGuideNewManage.Show(curGuide._talkBegin, _rpgManageUIScript._btnFunBattle, null, false);
					StartCoroutine(PlayGuideSound(curGuide._talkBeginSound));
					break;
				}

				case WSGuideType.STAGE_SPECIAL : {

					UIGuideNewManage.Show(curGuide._talkBegin, _rpgManageUIScript._btnFunBattle, null, false);
					StartCoroutine(PlayGuideSound(curGuide._talkBeginSound));
					break;
				}

				case WSGuideType.Tactics : {

					UIGuideNewManage.Show(curGuide._talkBegin, _rpgManageUIScript._btnFunBattle, null, false);
					StartCoroutine(PlayGuideSound(curGuide._talkBeginSound));
					break;
				}
				
				case WSGuideType.FAMOUS : {
					if(guide.CheckCurGuide(WSGuideType.FAMOUS, 1)){
						
						guide.SetStep(2);
						if(!_rpgManageUIScript._funOtherShow) {
							
							UIGuideNewManage.Show(curGuide._talkBegin, _rpgManageUIScript._btnFunOther, null, false);
							StartCoroutine(PlayGuideSound(curGuide._talkBeginSound));
						} else {
							
							_rpgManageUIScript.SetGuideUI(true);
						}
					}
					break;
				}

				case WSGuideType.FIEF : {

					UIGuideNewManage.Show(curGuide._talkBegin, _rpgManageUIScript._btnFunBattle, null, false);
					StartCoroutine(PlayGuideSound(curGuide._talkBeginSound));
					break;
				}

				case WSGuideType.MISSION_AWARD : {

					UIGuideNewManage.Show(curGuide._talkBegin, _rpgManageUIScript._btnBranchMission, null, true);
					StartCoroutine(PlayGuideSound(curGuide._talkBeginSound));
					break;
				}
				default : {
					
					guide.SendGuideFinish();
					guide.FinishCurGuide();
					SetGuideUI();
					break;
				}
			}
		}
	}

	void ChooseIconCallback(int n){
		SetGuideUI();
	}
	
	/// <summary>
	/// Null or empty paths play nothing. The clip loads asynchronously, stops all other sounds,
	/// plays, and is released after its own length.
	/// </summary>
	public IEnumerator PlayGuideSound(string soundPath){
		
		if(string.IsNullOrEmpty(soundPath)){
			yield break;
		}

		PGResultObject refClipRes = new PGResultObject();
		yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refClipRes, soundPath, ".mp3", typeof(AudioClip), true));
		
		SoundManage.StopAllSound();
		AudioClip clip = (AudioClip)refClipRes.Obj;
		SoundManage.PlaySound(clip);
		PGResouceManage.Instance.DestroyRes(refClipRes.Obj, clip.length);
	}

	/// <summary>
	/// Idempotent: it only sets the flag and shows the indicator when routing is not already on.
	/// </summary>
	void StartAutoRouting()
	{
		if (!Game.getGame()._inNavmesh) 
		{
			Game.getGame()._inNavmesh = true;

			if(_rpgManageUIScript != null) {
				
				_rpgManageUIScript.ShowAutoRouting(true);
			}
		}
	}

	/// <summary>
	/// Idempotent. Touch handlers pass false because they have just issued a new move that must
	/// keep running. Other callers stop the character.
	/// </summary>
	void EndAutoRouting(bool isStopAct = true)
	{
		if (Game.getGame()._inNavmesh) 
		{
			Game.getGame()._inNavmesh = false;

			if(_rpgManageUIScript != null) {
				
				_rpgManageUIScript.ShowAutoRouting(false);
			}

			if (_skyLadderManage != null) 
			{
				_skyLadderManage._inNavmesh = false;
			}

			if (isStopAct) 
			{
				_player.StopMove ();
			}
		}
	}

	/// <summary>
	/// Common and elite sources both open StageAdd with the caller's close delegate. Other stage
	/// types do nothing.
	/// </summary>
	public void OpenAchieveWay(WSAchieveWayStageType stageType, int stageId, OnDelegateWithInt del){

		switch(stageType){
		case WSAchieveWayStageType.Common:
			OpenPage(UIPageName.StageAdd, stageId, del);
			break;
		case WSAchieveWayStageType.Elite:
			OpenPage(UIPageName.StageAdd, stageId, del);
			break;
		}
	}

	public void ShowDataUI(bool show) {

		if(show){

			_playerDataScript.Appear();
		} else {

			_playerDataScript.Disappear();
		}
	}

	/// <summary>
	/// Tries hints in a fixed order, and the first match opens one box and clears _isLastBattleLose
	/// so the hint is not repeated. The number passed with the box becomes the army page argument
	/// in OpenFailGuideArmy.
	/// </summary>
	bool SetFailGuide()
	{
		PlayerInfo player = Game.getGame()._playerInfo;
		string content = string.Empty;

		if(player.HasNewBattleGeneral())
		{
			content = Language.Get("你有空闲的武将，赶紧去把武将上阵吧");
			WSMessageBox.DoModal (OpenFailGuideArmy, 2, Language.Get ("提示"), content, Language.Get ("前往"), Language.Get ("关闭"), false);
			Game.getGame()._isLastBattleLose = false;
			return true;
		}

		GeneralInfo generalInfo = player.CheckBetterEquip ();
		if(generalInfo != null) {
			
			Game.getGame()._isLastBattleLose = false;
			Game.getGame()._generalNeedPromote = generalInfo;
			content = Language.Get("你有新的装备，赶紧穿戴到武将身上吧");
			WSMessageBox.DoModal (OpenFailGuideArmy, 4, Language.Get ("提示"), content, Language.Get ("前往"), Language.Get ("关闭"), false);
            return true;
		} 

        generalInfo = player.CheckRecommendEquipCompose();
        if (generalInfo != null)
        {
			Game.getGame()._isLastBattleLose = false;
            Game.getGame()._generalNeedPromote = generalInfo;
            content = Language.Get("你有更强力的装备可以合成");
			WSMessageBox.DoModal (OpenFailGuideArmy, 4, Language.Get ("提示"), content, Language.Get ("前往"), Language.Get ("关闭"), false);
            return true;
        }

		if(player._level >= 10)
			generalInfo = player.NeedEquipComposeGuide();
		// Below level 10 this check cannot match, since generalInfo is still null from the failed
		// compose check. At level 10 and above it also sets _isEquipComposeGuide.
		if(generalInfo != null) {

			Game.getGame()._isLastBattleLose = false;
			Game.getGame()._isEquipComposeGuide = true;
			Game.getGame()._generalNeedPromote = generalInfo;
			content = Language.Get("你有更强力的装备可以合成");
			WSMessageBox.DoModal (OpenFailGuideArmy, 4, Language.Get ("提示"), content, Language.Get ("前往"), Language.Get ("关闭"), false);
			return true;
		}
		
		generalInfo = player.CheckGeneralUpgrade ();
		if(generalInfo != null) {
			
			Game.getGame()._isLastBattleLose = false;
			Game.getGame()._generalNeedPromote = generalInfo;
			content = Language.Get("你有武将未可以升级");
			WSMessageBox.DoModal (OpenFailGuideArmy, 2, Language.Get ("提示"), content, Language.Get ("前往"), Language.Get ("关闭"), false);
			return true;
		} 

		generalInfo = player.CheckEquipUpgrade ();
		if(generalInfo != null) {

			Game.getGame()._isLastBattleLose = false;
			Game.getGame()._generalNeedPromote = generalInfo;
			content = Language.Get("你有多余的强化石没用，赶紧去强化装备提升实力吧");
			WSMessageBox.DoModal (OpenFailGuideArmy, 4, Language.Get ("提示"), content, Language.Get ("前往"), Language.Get ("关闭"), false);
			return true;
		}

		generalInfo = player.CheckNewAccompany ();
		if(generalInfo != null) {
			
			Game.getGame()._isLastBattleLose = false;
			Game.getGame()._generalNeedPromote = generalInfo;
			content = Language.Get("你有空闲的武将，赶紧去把武将上到随军上吧");
			WSMessageBox.DoModal (OpenFailGuideArmy, 5, Language.Get ("提示"), content, Language.Get ("前往"), Language.Get ("关闭"), false);
			return true;
		}

		int stoneNeed = player._tech.GetMostStoneNeed();
		// Unlike CheckTechnologyState, only -1 is excluded here, so a stone need of 0 with the
		// feature open shows the hint.
		if(Game.getGame().CheckOpen(WSOpenType.TECH, false) && stoneNeed != -1 && player._hammer >= stoneNeed) {
			
			content = Language.Get("你有多余的治世之锤，去强化科技吧");
			WSMessageBox.DoModal (OpenFailGuide, (int)UIPageName.Technology, Language.Get ("提示"), content, Language.Get ("前往"), Language.Get ("关闭"), false);
			Game.getGame()._isLastBattleLose = false;
			return true;
		}

		return false;
	}

	/// <summary>
	/// The first button opens the army page with the hint's number. Any other button drops a
	/// pending compose guide.
	/// </summary>
	private void OpenFailGuideArmy(int state, int btnIndex) {

		if(btnIndex == WSMessageBoxDefines.ButtonIndex1){

			OpenPage(UIPageName.Army, state);
		} else if(Game.getGame()._isEquipComposeGuide)
		{
			Game.getGame()._isEquipComposeGuide = false;
		}
	}

	/// <summary>
	/// The page number passed with the box is cast back to a page type and opened with default
	/// arguments.
	/// </summary>
	private void OpenFailGuide(int page, int btnIndex) {
		
		if(btnIndex == WSMessageBoxDefines.ButtonIndex1){
			
			OpenPage((UIPageName)page);
		}
	}

	/// <summary>
	/// With the money tree unlocked, the box offers it under tag 1 and army models are hidden.
	/// Otherwise only a plain message shows.
	/// </summary>
	public void HandleMoneyShortage() {

		if(Game.getGame().CheckOpen (WSOpenType.MONEY_TREE, false)) {
			
			string content = Language.Get("摇钱树可以获得大量金币，另外通过做任务也可以获得很多金币");
			SetArmyModelDisplay(false);
			WSMessageBox.DoModal(HandleMoneyShortageClick, 1, Language.Get("金币不足"), content, Language.Get("摇钱树"), Language.Get("取消"), false);
		} else {

			WSMessageDlg.DoModal(Language.Get("金币不足"), true);
		}
		
	}

	/// <summary>
	/// Models come back for any button. Tag 1 opens the money tree, and tag 0 opens daily missions,
	/// though this file only ever passes 1.
	/// </summary>
	private void HandleMoneyShortageClick(int userDate, int btnIndex) {
		SetArmyModelDisplay(true);
		if(btnIndex == WSMessageBoxDefines.ButtonIndex1){
			
			if(userDate == 0) {
				
				OpenPage(UIPageName.BranchMission, (int)UIMissionPanel.MissionType.Daily);
			} else if(userDate == 1) {
				
				OpenPage(UIPageName.MoneyTree);
			}
		}
	}

	/// <summary>
	/// The text before the first ':' picks the action. "jade:call:15" asks to join table 15, where
	/// a part that fails to parse gives 0, not -1. Mine and group ids come from the second part.
	/// Anything else, such as a web address whose scheme splits off, goes to Application.OpenURL
	/// whole.
	/// </summary>
	public void OpenUrl(string url) {

		Debug.Log(url);
		string[] urlParams = url.Split(new char[]{':'});
		string urlType = urlParams[0];
		if(urlType.Equals("jade")) {

			if(urlParams.Length > 1 && urlParams[1].Equals("call")) {

				if(urlParams.Length > 2) {

					if(!Game.getGame().CheckOpen(WSOpenType.JADE, true)) {

						return;
					}

					int tableId = -1;
					int.TryParse(urlParams[2], out tableId);
					string content = Language.Get("是否立即前往该房间？");
					WSMessageBox.DoModal(MsgBoxJadeCall, tableId, Language.Get("提示"), content, Language.Get("前往"), Language.Get("关闭"), false);
				}
			}
		} else if(urlType.Equals("mine_guard")) {

			int mineId = 0;
			int.TryParse(urlParams[1], out mineId);
			string content = Language.Get("是否立即前往帮助守卫?");
			WSMessageBox.DoModal(MsgBoxMineCall, mineId, Language.Get("提示"), content, Language.Get("前往"), Language.Get("关闭"), false);
		} else if(urlType.Equals("group")) {

			int groupId = 0;
			int.TryParse(urlParams[1], out groupId);
			string content = Language.Get("是否查看队伍?");
			WSMessageBox.DoModal(MsgBoxGroupCall, groupId, Language.Get("提示"), content, Language.Get("前往"), Language.Get("关闭"), false);
		} else {

			Application.OpenURL(url);
		}
	}

	/// <summary>
	/// The first button closes chat. An existing jade panel is re-initialised for the table,
	/// otherwise the page opens at it.
	/// </summary>
	private void MsgBoxJadeCall(int targetTableId, int btnIndex) {

		if(btnIndex == WSMessageBoxDefines.ButtonIndex1) {

			ChatManage.Instance.CloseChatView();
			if(_jadeUI == null) {

				OpenPage(UIPageName.JADE, targetTableId);
			} else {

				_jadeUI.Init(this, targetTableId);
			}
		}
	}

	/// <summary>
	/// The first button closes chat and opens the world mine at the linked mine id, with the usual
	/// group check.
	/// </summary>
	private void MsgBoxMineCall(int userData, int btnIndex) {

		if(btnIndex == WSMessageBoxDefines.ButtonIndex1) {

			ChatManage.Instance.CloseChatView();
			OpenWorldMine(userData);
		}
	}

	/// <summary>
	/// The first button closes chat and opens the linked group, ignoring ids of 0 or below.
	/// </summary>
	private void MsgBoxGroupCall(int userData, int btnIndex) {
		
		if(btnIndex == WSMessageBoxDefines.ButtonIndex1) {
			
			ChatManage.Instance.CloseChatView();
			OpenGroupWithGroupId(userData);
		}
	}
}
