/*
 * Runs the troop-formation screen: it shows the enemy lineup and the player's own lineup on two 3D
 * boards, lets the player drag generals and set their attack direction, then saves the result and
 * starts a fight. Init is called once to build the boards and cameras, and then Show is called for
 * each entry. Show resets state, chooses a mode and either asks the server for the own lineup or
 * builds it from group data. The replies land in onReceiveEvent, which fills _ownList and calls
 * ShowSelf, which in turn runs the CheckGuide coroutine. That coroutine either plays a tutorial or
 * simply shows the board. CloseClick and StartClick save the lineup through a mode-specific
 * request. For the Battle mode, the save reply sends the start request for the current battle
 * type, and the start replies fill Game's battle info and end in StartBattle.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using ixteTro;

public class UIBattleFormation : FingerEvent
{
    #region define
    public GameObject _ownParent;                   //己方阵列
    public GameObject _enemyParent;                 //敌方阵列
    public Camera _camera;                          //布阵的场景相机
    public Camera _guideCamera;                     //中间引导特效的相机
    #endregion

    #region define
    /// <summary>
    /// Drag input is projected onto this horizontal plane through the world origin (normal up,
    /// height 0) in OnFingerDragMove, which turns a screen point into a board position.
    /// </summary>
    Plane _plane = new Plane(Vector3.up, Vector3.zero);             //布阵无限平面

    /// <summary>
    /// Filled only by ShowEnemy. It is read by ShowSelf to draw the enemy board and by
    /// OneKeyFormation to find the enemy's centre column.
    /// </summary>
    List<WSStageUnitInfo> _enemyList = new List<WSStageUnitInfo>(); //敌方阵列的信息
    /// <summary>
    /// This is the lineup model passed to _ownItem.Show. It is rebuilt from each formation reply,
    /// or from group data in Boss mode. The save methods read _ownItem._unitList instead, so
    /// positions dragged on screen are saved even though they are never written back here.
    /// </summary>
    public List<MyFormationUnit> _ownList = new List<MyFormationUnit>();     //己方阵列的信息

    UIFormationItem _ownItem;   //己方阵列的显示处理
    UIFormationItem _enemyItem; //敌方阵列的显示处理

    RPGManage _RPGManageDelegate;   //RPG关卡的管理脚本，当点击开始战斗的时候，告诉他开始战斗

    /// <summary>
    /// Keeps its default unless Show runs in a mode other than JUST_SET or Arena, where it is
    /// copied from the current battle info. The save-formation reply and StartBattle branch on it.
    /// </summary>
    public BattleType _battleType = BattleType.PVE_NORMAL; //用于确定发送命令

    #region 组队布阵
    /// <summary>
    /// Stays null until the first load in LoadActiveMark finishes, so every user of it checks for
    /// null first.
    /// </summary>
    GameObject _activeMark; //选中特效    
    #endregion

    #region UI
    UIFormationOperateScript _uiOperate;    //3D旁边的UI界面，主要包括排兵布阵
    #endregion

    #region others
    /// <summary>
    /// Set to true only by StartClick, and cleared by ResetAll, CloseClick and OpenArmySelect. The
    /// CMD_SAVE_FORMATION reply reads it to decide whether a successful save should also start the
    /// fight.
    /// </summary>
    bool _startBattle;      //当前关卡的状态，仅仅用于一些战斗结束信息的反馈
    /// <summary>
    /// Filled by SaveTempFormation before the army-select screen opens. When the next
    /// CMD_GET_FORMATION reply arrives, any general found here by id keeps this position and rush
    /// type instead of the server's values.
    /// </summary>
    List<MyFormationUnit> _tempFormationList = new List<MyFormationUnit>(); //布阵的临时表现，当改变武将的时候，以此惊醒数据表现
    /// <summary>
    /// Makes sure the mission talk opens at most once per Show, even though ShowSelf runs again
    /// after every formation reply.
    /// </summary>
    bool _talkShown;

    UIFormationType _formationType = UIFormationType.Battle;    //布阵类型

    OnDelegateWithNoArgs _closeDelegate;    //关闭后的回调
    OnDelegateWithNoArgs _specialBackDel;   //特殊的关闭回调，主要用于排兵布阵界面（3d武将属性界面）
    #endregion

    OnDelegateWithNoArgs _saveDelegate;     //保存了阵列后的回调

    #region 指引
    /// <summary>
    /// Loaded per stage in CheckGuide. UpdateGuideFormationGeneral indexes it from 1, so step index
    /// 1 uses element 0.
    /// </summary>
    List<WSGuideFormationInfo> _guideFormationList = new List<WSGuideFormationInfo>();  //固定站位指引
    /// <summary>
    /// Reset to null and refilled by CheckGuideDrag, and it is non-null only after that method
    /// returns true. StartDragGuide and StartTeamTypeGuideContinue read it and assume it is set.
    /// </summary>
    public PGGuideDragInfo _guideDragInfo;   //拖拽指引
    bool _guideFormationShowed;              //本次进入已经显示了指引

    UIGuideFormationFirst _guideDragUI;     //拖拽指引的引导说明
    UIGuideFormation _guideFormationUI;     //固定站位指引界面
    #endregion

    #region 场景灯光贴图
    /// <summary>
    /// Loaded second by LoadActiveMark. InitUiOprate applies it as the lightmap only if loading has
    /// already finished, and StartBattle hands it back to the resource manager for destruction.
    /// </summary>
    public Object _bakeTexture; //场景灯光贴图第一张
    #endregion
    #endregion

    /// <summary>
    /// Must run before the first Show, because ResetAll and every later step use _ownItem and
    /// _enemyItem, which are created here.
    /// </summary>
    public void Init(OnDelegateWithNoArgs closeDelegate, RPGManage rpg)
    {
        _closeDelegate = closeDelegate;
        _RPGManageDelegate = rpg;

        // The temp snapshot is emptied so that the first formation reply takes only server
        // positions.
        _tempFormationList.Clear();

        //将布阵界面放置得很远
        gameObject.transform.position = new Vector3(1000f, 0f, 1000f);

        //初始化显示
        _ownItem = new UIFormationItem();
        _enemyItem = new UIFormationItem();

        // Only the own board gets the ClickGeneral callback, so tapping an enemy model opens no
        // navigation.
        _ownItem.Init(_ownParent, _camera, ClickGeneral, this);
        _enemyItem.Init(_enemyParent, _camera, null, this);

        // Has to come before DisableCamera, which also switches off _guideCamera; that camera
        // exists only after this call.
        InitGuideCamera();

        //默认关闭相机，根据需求，打开或者关闭
        DisableCamera();

        //加载选中特效
        StartCoroutine(LoadActiveMark());
    }

    /// <summary>
    /// Builds an overlay camera that is a child of the formation camera, with zero local offset and
    /// the same field of view and clip planes, so both see the scene from the same point. It draws
    /// after the main camera, renders only the BattleSkill layer and does not clear, so moving an
    /// object onto that layer draws it on top of the main image during tutorials.
    /// </summary>
    private void InitGuideCamera()
    {
        //init guide camera
        GameObject camera2 = new GameObject();
        camera2.name = "camera2";
        // Parenting keeps the overlay aligned with the main camera wherever that camera moves.
        camera2.transform.parent = _camera.transform;
        camera2.transform.localPosition = Vector3.zero;
        camera2.transform.localScale = Vector3.one;
        camera2.transform.localEulerAngles = Vector3.zero;

        _guideCamera = camera2.AddComponent<Camera>();
        // With no clear, the main camera's image stays under whatever this camera draws.
        _guideCamera.clearFlags = CameraClearFlags.Nothing;
        // A culling mask is a bit set of layers. Shifting 1 left by the layer index selects only
        // the BattleSkill layer.
        _guideCamera.cullingMask = 1 << LayerMask.NameToLayer("BattleSkill");
        _guideCamera.fieldOfView = _camera.fieldOfView;
        _guideCamera.nearClipPlane = _camera.nearClipPlane;
        _guideCamera.farClipPlane = _camera.farClipPlane;
        // A higher depth renders later, so +0.5 places this camera right after the main one.
        _guideCamera.depth = _camera.depth + 0.5f;
    }

    /// <summary>
    /// With the main camera off, all three finger handlers return false and input is ignored until
    /// Show turns it back on.
    /// </summary>
    private void DisableCamera()
    {
        _camera.enabled = false;
        _guideCamera.enabled = false;
    }

    /// <summary>
    /// Only the main camera is enabled here. The guide camera is switched on only by the tutorial
    /// paths in CheckGuide.
    /// </summary>
    private void EnabledCamera()
    {
        _camera.enabled = true;
    }

    /// <summary>
    /// Loads the highlight ring and then the lightmap texture one after the other, each time
    /// waiting for the resource manager to fill a PGResultObject. If Show runs before the second
    /// load ends, that entry gets no lightmap.
    /// </summary>
    private IEnumerator LoadActiveMark()
    {
        PGResultObject refRes = new PGResultObject();

        // Yielding on the nested coroutine pauses here until InstantiateRes has put the loaded
        // object into refRes.Obj.
        yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes, "/package_formation/Prefab/xuanzhong", ".prefab", typeof(GameObject), true));

        GameObject obj = (GameObject)refRes.Obj;
        // The ring starts hidden and is shown later through UpdateActiveMarkState or cloned in
        // StartDragGuide.
        obj.SetActive(false);
        obj.transform.localScale = Vector3.one * 3f;
        _activeMark = obj;

        string strPath = "/package_map_share19/LightmapFar-0";

        refRes = new PGResultObject();

        // A fresh result holder is used so that the ring reference above is not overwritten.
        yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes, strPath, ".exr", typeof(Texture2D), true));
        _bakeTexture = refRes.Obj;
    }

    /// <summary>
    /// 更新选中特效的状态
    /// </summary>
    /// <param name="active"></param>
    /// <param name="pos"></param>
    public void UpdateActiveMarkState(bool active, Vector3 pos)
    {
        // Calls made before LoadActiveMark has finished are silently dropped.
        if (_activeMark == null)
            return;

        _activeMark.SetActive(active);
        _activeMark.transform.localPosition = pos;
    }

    /// <summary>
    /// 关卡布阵的接口
    /// </summary>
    /// <param name="type">布阵的类型，这样次数显示都是这个脚步控制</param>
    /// <param name="enemyList">敌方阵列的初始数据</param>
    /// <param name="saveDel">保存阵列的回调</param>
    /// <param name="specialBackDel">排兵布阵界面中经过武将属性界面，返回之后需要重新显示该界面</param>
    public void Show(UIFormationType type, List<WSStageUnitInfo> enemyList = null, OnDelegateWithNoArgs saveDel = null, OnDelegateWithNoArgs specialBackDel = null)
    {
        // Clears the own board, enemy data, temp snapshot and per-entry flags left over from the
        // previous entry before the new mode is set up.
        ResetAll();

        // Turning the camera on also enables finger input, because each finger handler checks
        // _camera.enabled first.
        EnabledCamera();

        _formationType = type;
        _saveDelegate = saveDel;
        _specialBackDel = specialBackDel;
        // JUST_SET and Arena clear the shared battle info. Every other mode reads its battle type
        // from that info, so the info must be set before Show is called in those modes.
        if (_formationType == UIFormationType.JUST_SET) //排兵布阵处理                
            Game.getGame()._battleInfo = null;
        else if (_formationType == UIFormationType.Arena)   //竞技排兵布阵处理
            Game.getGame()._battleInfo = null;
        else
            _battleType = Game.getGame()._battleInfo._type;

        // The panel must exist before _uiOperate.Init is called below. It is created on the first
        // call, and again after Close or StartBattle has destroyed it.
        InitUiOprate();

        //初始化Ui交互
        PGGroup group = Game.getGame()._playerInfo._group;

        // Only Boss mode passes the group countdown and the leader flag. Every other mode passes 0
        // and false.
        if (_formationType == UIFormationType.Boss)
            _uiOperate.Init(this, _formationType, group._groupBattleInfo._bossCountDownTime, group.isMeLeader());
        else
            _uiOperate.Init(this, _formationType, 0, false);

        // The panel stays hidden until CheckGuide or the Boss branch decides to reveal it.
        _uiOperate.gameObject.SetActive(false);

        // Hides the highlight ring and fades out the suggestion box left over from the previous
        // entry.
        UpdateActiveMarkState(false, Vector3.zero);
        SetSuggestActive(false);

        // Battle, Arena, Explore and JUST_SET all wait for a server reply that then calls
        // ShowSelf. Boss builds its own side locally and calls ShowSelf directly.
        if (_formationType == UIFormationType.Battle)
        {
            if (enemyList != null)
            {
                ShowEnemy(enemyList);
            }
            else
            {
                // Without an enemy list the enemy board is drawn from an empty list, because
                // ResetAll has just cleared _enemyList.
                SendGetFormation();
            }
        }
        else if (_formationType == UIFormationType.Arena)
        {
            // The reply is handled in the ARENA_FORMATION_GET case of onReceiveEvent.
            Game.getGame().SendArenaGetFormation(true);
        }
        else if (_formationType == UIFormationType.Explore)
        {
            // The reply, EXPLORE_GET_FORMATION, also carries HP and morale for each general.
            SendExploreGetFormation();
        }
        else if (_formationType == UIFormationType.JUST_SET)
        {
            SendGetFormation();
        }
        else if (_formationType == UIFormationType.Boss)
        {
            // ShowEnemy does not request the own lineup in Boss mode, so this branch fills
            // _ownList from the group's cached format units instead.
            if (enemyList != null)
            {
                ShowEnemy(enemyList);
            }

            //己方阵列
            _ownList.Clear();

            // Each group unit becomes a MyFormationUnit. Its base data comes from the general
            // prototype container keyed by dataId, not from the player's own general list.
            foreach (GroupFormatUnit unitInfo in group._groupBattleInfo._formatUnitList)
            {
                MyFormationUnit unit = new MyFormationUnit();
                unit._gId = unitInfo.officerId;
                unit._baseGeneralInfo = Game.getGame()._wsGeneralInfoContainer.GetPrototype(unitInfo.dataId);
                unit._level = unitInfo.cardLevel;
                // Position fields are cast to int grid coordinates.
                unit._posX = (int)unitInfo.position.x;
                unit._posY = (int)unitInfo.position.y;
                unit._qLevel = unitInfo.qLevel;
                unit._rushType = unitInfo.teamType;

                _ownList.Add(unit);
            }

            ShowSelf();

            _uiOperate.gameObject.SetActive(true);

            // Runs after ShowSelf has started loading the enemy models.
            StartCoroutine(SetModelScaleContinue());
        }
    }

    /// <summary>
    /// Polls once per frame until every enemy model has loaded, then halves their scale. Scaling
    /// earlier would miss models that are still loading.
    /// </summary>
    private IEnumerator SetModelScaleContinue()
    {
        while (!_enemyItem.IsLoadFinish())
        {
            yield return null;
        }

        _enemyItem.SetModelScale(0.5f);
    }

    /// <summary>
    /// 改变位置后，是否需要消息反馈（是否存在消息需要反馈）
    /// 末日，需要消息反馈
    /// </summary>
    /// <returns></returns>
    public bool NeedEnemyPosAdjust()
    {
        // Only Boss mode sends position changes back to the group, through notifyCardPosChange.
        if (_formationType == UIFormationType.Boss)
            return true;

        return false;
    }

    /// <summary>
    /// 当改变位置之后，进行消息反馈
    /// </summary>
    /// <param name="officerId"></param>
    /// <param name="pos"></param>
    public void notifyCardPosChange(long officerId, BattleFormation pos)
    {
        // Acts only for the group leader in Boss mode. If the officer id is not in the group data,
        // nothing is sent.
        if (_formationType == UIFormationType.Boss)
        {
            PGGroup group = Game.getGame()._playerInfo._group;

            if (group.isMeLeader())
            {
                // Looks up the shared group record for the moved general by its officer id.
                GroupFormatUnit actUnit = group._groupBattleInfo.FindFormatUnit(officerId);
                if (actUnit != null)
                {
                    ixteTro.Tag posint = new ixteTro.Tag();
                    {
                        posint.x = pos._x;
                        posint.y = pos._y;
                    }

                    // The cached group record is updated before sending. When a
                    // GROUP_CHANGE_FORMAT_PUSH for the same move arrives, its position then equals
                    // the cache and the board is not redrawn.
                    actUnit.position = posint;

                    Game.getGame().SendGroupChangeFormat(actUnit);
                }
            }
        }
    }

    /// <summary>
    /// 重置界面所做的全部修改
    /// </summary>
    private void ResetAll()
    {
        // Only the own board is cleared here. The enemy board is redrawn by ShowSelf from the new
        // _enemyList.
        _ownItem.CleanAll();
        _enemyList.Clear();
        _tempFormationList.Clear();
        _talkShown = false;

        // Clearing this lets the stage tutorials run again on every Show.
        _guideFormationShowed = false;
        _startBattle = false;
    }

    /// <summary>
    /// 初始化3d界面上的UI界面
    /// </summary>
    private void InitUiOprate()
    {
        // Unity's overloaded null check also treats a destroyed component as null, so the panel is
        // rebuilt after Close or StartBattle has destroyed it.
        if (_uiOperate == null)
        {
            GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Formation/UIFormationOperatePanel", ".prefab", typeof(GameObject), false);
            GameObject go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, obj, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
            _uiOperate = go.GetComponent<UIFormationOperateScript>();
        }

        // Replaces the scene's whole lightmap array with one entry that uses the loaded texture as
        // its far map, then sets fixed fog and ambient values.
        if (_bakeTexture != null)
        {
            LightmapData[] lightmaps = new LightmapData[1];
            lightmaps[0] = new LightmapData();

            lightmaps[0].lightmapFar = (Texture2D)_bakeTexture;

            LightmapSettings.lightmaps = lightmaps;

            // These render settings are global, so they stay in effect for any scene that is drawn
            // afterwards.
            RenderSettings.fog = true;
            RenderSettings.fogColor = new Color(0.7921569f, 0.9529412f, 0.68235296f);
            RenderSettings.fogDensity = 0.02f;
            RenderSettings.fogStartDistance = 49.9f;
            RenderSettings.fogEndDistance = 134.0f;
            RenderSettings.ambientLight = new Color(0.1882353f, 0.09803922f, 0.19607843f);
        }
    }

    /// <summary>
    /// Shows (b true) or hides (b false) the red suggestion box by playing its alpha tween forward
    /// or in reverse.
    /// </summary>
    public void SetSuggestActive(bool b)
    {
        if (_uiOperate != null)
        {
            // The object must be active for its TweenAlpha to run. Hiding is done by the tween,
            // not by deactivating the object.
            if (!_uiOperate._suggest.activeSelf)
                _uiOperate._suggest.SetActive(true);

            TweenAlpha tween = _uiOperate._suggest.GetComponent<TweenAlpha>();
            // NGUI's Play(true) runs the tween forward, and Play(false) runs it in reverse.
            tween.Play(b);
        }
    }

    /// <summary>
    /// 小红框的显示，用于武将布阵右边的提示
    /// </summary>
    /// <param name="f"></param>
    public void SetSuggest(FormatUnit f)
    {
        // Fills the name and suggested-row labels from the general's army type. Nothing happens
        // without a panel or without base general data.
        if (_uiOperate != null && f._baseGeneralInfo != null)
        {
            switch (f._baseGeneralInfo._armyType)
            {
                case ArmyType.ARMY_TYPE_GONG:
                    //普通武将描述
                    _uiOperate._labelName.text = Language.Get("{0}:弓兵", f.Name);
                    _uiOperate._labelSuggest.text = Language.Get("建议位置:后排");                    
                    break;
                case ArmyType.ARMY_TYPE_QIANG:
                    //普通武将描述
                    _uiOperate._labelName.text = Language.Get("{0}:枪兵", f.Name);
                    _uiOperate._labelSuggest.text = Language.Get("建议位置:前排");
                    break;
                case ArmyType.ARMY_TYPE_QI:
                    //普通武将描述
                    _uiOperate._labelName.text = Language.Get("{0}:骑兵", f.Name);
                    _uiOperate._labelSuggest.text = Language.Get("建议位置:侧翼");                    
                    break;
                // Any other army type blanks both labels, so text from the previous general is not
                // left on screen.
                default:
                    _uiOperate._labelName.text = string.Empty;
                    _uiOperate._labelSuggest.text = string.Empty;
                    break;
            }
        }
    }

    /// <summary>
    /// 显示敌方出战武将
    /// </summary>
    /// <param name="enemyList"></param>
    public void ShowEnemy(List<WSStageUnitInfo> enemyList)
    {
        // Copies the entries into the private list, so clearing the caller's list later does not
        // empty this one.
        _enemyList.Clear();
        _enemyList.AddRange(enemyList.GetRange(0, enemyList.Count));

        // In Boss mode the own side is built by Show from group data, so no request is sent.
        if (_formationType != UIFormationType.Boss)
        {
            SendGetFormation();
        }
    }

    /// <summary>
    /// 发送协议，请求我方阵列的数据（这个数据表示上一次玩家布阵的数据）
    /// </summary>
    public void SendGetFormation()
    {
        // Every request follows the same pattern: serialize the protobuf message into a memory
        // stream, rewind it so Send reads from the first byte, then send it with its command id.
        // The reply arrives in onReceiveEvent.
        ShowFormationRequest req = new ShowFormationRequest();

        MemoryStream stream = new MemoryStream();
        Serializer.Serialize<ShowFormationRequest>(stream, req);
        // Without the rewind the stream position would stay at the end after serializing, and
        // nothing would be read.
        stream.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.CMD_GET_FORMATION, stream, true);
    }

    /// <summary>
    /// 发送协议，请求探索战斗的我方阵列数据
    /// </summary>
    public void SendExploreGetFormation()
    {
        // Same request pattern as SendGetFormation. The reply is handled in the
        // EXPLORE_GET_FORMATION case.
        ExploreGetFormationRequest req = new ExploreGetFormationRequest();

        MemoryStream stream = new MemoryStream();
        Serializer.Serialize<ExploreGetFormationRequest>(stream, req);
        stream.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.EXPLORE_GET_FORMATION, stream, true);
    }

    /// <summary>
    /// Draws the enemy board, then either opens the mission talk or goes straight to CheckGuide.
    /// The own board is drawn later by one of CheckGuide's branches.
    /// </summary>
    public void ShowSelf()
    {
        PlayerInfo player = Game.getGame()._playerInfo;

        if (_enemyItem != null)
        {
            // In Boss mode enemy models get no title. In every other mode they show their names.
            if (_formationType == UIFormationType.Boss)
                _enemyItem.Show(_enemyList, FormatModelTitleType.NULL);
            else
                _enemyItem.Show(_enemyList, FormatModelTitleType.NAME);
        }

        // The talk opens only once per Show, only for normal PvE, only when battle info exists and
        // its stage is the current main mission, and only when that mission has a talk id above
        // zero. CheckGuide then waits for ShowTalkFinish.
        if (!_talkShown && _battleType == BattleType.PVE_NORMAL && Game.getGame()._battleInfo != null && Game.getGame().isStageEqualCurMission(Game.getGame()._battleInfo._stageId) && player._mainMissionInfo._baseData._talk1 > 0)
        {
            Game.getGame().ShowTalkUI(player._mainMissionInfo._baseData._talk1, ShowTalkFinish, true, false, true, false, -1f);
            _talkShown = true;
        }
        else
        {
            // No talk, so tutorial checking starts right away.
            StartCoroutine(CheckGuide());
        }
    }

    /// <summary>
    /// Callback for the talk UI. It continues with the tutorial check that ShowSelf deferred.
    /// </summary>
    private void ShowTalkFinish()
    {
        StartCoroutine(CheckGuide());
    }

    /// <summary>
    /// 检查指引
    /// </summary>
    /// <returns></returns>
    private IEnumerator CheckGuide()
    {
        // The branches are checked in this order: first-mission guide, forced start-button guide,
        // non-forced start-button guide, then the fixed-formation guide, the drag guide or the
        // normal flow. Each branch is responsible for drawing the own board and revealing the
        // panel.
        PlayerInfo player = Game.getGame()._playerInfo;

        PGGuideManage guideManage = player._guideManage;

        // During the first-mission guide the server positions are overwritten before drawing.
        // Units of ARMY_TYPE_GONG go to (4,1), ARMY_TYPE_QI to (2,3) and ARMY_TYPE_QIANG to (6,2).
        if (guideManage.CheckCurGuide(WSGuideType.MISSION_BATTLE))  //第一关的布阵指引
        {
            // Several units of the same army type would all be placed on the same cell.
            foreach (MyFormationUnit unit in _ownList)
            {
                if (unit._baseGeneralInfo._armyType == ArmyType.ARMY_TYPE_GONG)
                {
                    unit._posX = 4;
                    unit._posY = 1;
                }
                else if (unit._baseGeneralInfo._armyType == ArmyType.ARMY_TYPE_QI)
                {
                    unit._posX = 2;
                    unit._posY = 3;
                }
                else if (unit._baseGeneralInfo._armyType == ArmyType.ARMY_TYPE_QIANG)
                {
                    unit._posX = 6;
                    unit._posY = 2;
                }
            }

            // Draws the own board with the forced positions set above.
            if (_ownItem != null)
                _ownItem.Show(_ownList);

            // The drag tutorial reads the loaded models, so it starts only after the board has
            // finished loading.
            if (!_guideFormationShowed && CheckGuideDrag())
            {
                // Waits a frame at a time until every own model has loaded.
                while (!_ownItem.IsLoadFinish())
                {
                    yield return null;
                }

                //激活我方角色指引界面
                iTween.CameraFadeAdd();
                // iTween dims the screen to 0.3 at once (zero duration). The guide camera then
                // redraws only the highlighted objects on top.
                iTween.CameraFadeTo(0.3f, 0f);

                // Only objects moved to the BattleSkill layer by StartDragGuide appear through
                // this camera.
                _guideCamera.enabled = true;

                StartDragGuide();
            }
        }
        else if (guideManage.CheckCurGuide(WSGuideType.ARENA) || guideManage.CheckCurGuide(WSGuideType.STAGE_2)
            || guideManage.CheckCurGuide(WSGuideType.STAGE_3) || guideManage.CheckCurGuide(WSGuideType.STAGE_4))
        {
            // For the arena and stage 2–4 guides the normal board and panel are shown, and a
            // forced pointer is placed on the start button.
            if (_ownItem != null)
                _ownItem.Show(_ownList);

            _uiOperate.gameObject.SetActive(true);

            // Waits one frame after activating the panel before the guide is attached to its start
            // button.
            yield return null;

            // The same button is handed back to the guide manager through ResetParent in
            // StartBattle or on an arena battle error.
            UIGuideNewManage.Show(string.Empty, _uiOperate._btnStart, null, true);
        }
        else if (Game.getGame()._battleInfo != null && player._guideManage.NeedStageGuide(Game.getGame()._battleInfo._stageId))
        {
            if (_ownItem != null)
                _ownItem.Show(_ownList);

            _uiOperate.gameObject.SetActive(true);

            yield return null;

            // The non-forced guide also receives the button's world position, which it uses for
            // placement.
            UIGuideNoForceManage.Show(string.Empty, _uiOperate._btnStart.transform.position, _uiOperate._btnStart, true);
        }
        else
        {
            // Set to true when the fixed-formation tutorial runs, so the drag tutorial and the
            // normal flow below are skipped. GuideFormationFinish then takes over.
            bool normalGuideFormation = false;   //这个处理的是直接固定之后，再拖拽

            BattleInfo battleInfo = Game.getGame()._battleInfo;

            // Runs at most once per Show and only when the player's check passes for the current
            // battle info.
            if (!_guideFormationShowed && player.CheckStageFormationGuide(battleInfo))
            {
                // Replaces the field with the stage's guide steps. An empty list lets the code
                // fall through to the drag check.
                _guideFormationList = Game.getGame()._wsGuideFormationContainer.GetPrototypeList(battleInfo._stageId);

                //指引阵型
                if (_guideFormationList.Count > 0)
                {
                    normalGuideFormation = true;
                    _guideFormationShowed = true;

                    // The guide positions are looked up on board boxes, and the enemy models must
                    // be loaded before their layers can be changed in UpdateGuideFormationGeneral.
                    while (!_enemyItem.IsLoadFinish())
                    {
                        yield return null;
                    }

                    iTween.CameraFadeAdd();
                    iTween.CameraFadeTo(0.3f, 0f);

                    // The own board is not drawn in this branch. Each own-side step rebuilds it
                    // with a single guide unit.
                    _guideCamera.enabled = true;

                    // posList and sideList are built in parallel, one entry per guide step, and
                    // handed to UIGuideFormation.
                    List<Vector3> posList = new List<Vector3>();
                    List<bool> sideList = new List<bool>();

                    foreach (WSGuideFormationInfo info in _guideFormationList)
                    {
                        BattleFormation targetPos = new BattleFormation(0, 0);
                        targetPos._x = (int)info._selfPos.x;
                        targetPos._y = (int)info._selfPos.y;

                        // Converts the target box's world position into NGUI screen space so the
                        // guide UI can point at it.
                        posList.Add(WSTools.WorldToNGUIPoint(FindModelPos(info._isEnemySide, targetPos)));

                        bool side = true;
                        // Integer division gives the centre column. For example, with a width of 9
                        // the centre is 4, so x of 4 or more counts as the right half.
                        int centerX = Game.getGame()._config._battleFormationMaxX / 2;
                        // The side flag is mirrored between the boards. An enemy cell at x=5 gives
                        // false, while an own cell at x=5 gives true.
                        if (info._isEnemySide)
                        {
                            if (targetPos._x >= centerX)
                            {
                                side = false;
                            }
                            else
                            {
                                side = true;
                            }
                        }
                        else
                        {
                            if (targetPos._x >= centerX)
                            {
                                side = true;
                            }
                            else
                            {
                                side = false;
                            }
                        }

                        sideList.Add(side);
                    }

                    // Loads the fixed-formation guide UI under the centre anchor.
                    GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Guide/UI_Guide_Formation", ".prefab", typeof(GameObject), false);
                    GameObject go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, obj, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
                    _guideFormationUI = go.GetComponent<UIGuideFormation>();
                    // UpdateGuideFormation is called for each step index, and GuideFormationFinish
                    // is called when the tutorial ends.
                    _guideFormationUI.Init(UpdateGuideFormation, GuideFormationFinish, _guideFormationList, posList, sideList);
                }
            }

            // Reached when the fixed-formation tutorial did not run, either because it had already
            // been shown, was not needed, or had no steps.
            if (!normalGuideFormation)
            {
                // CheckGuideDrag also fills _guideDragInfo, which StartDragGuide reads.
                if (!_guideFormationShowed && CheckGuideDrag())
                {
                    _guideFormationShowed = true;

                    if (_ownItem != null)
                        _ownItem.Show(_ownList);

                    // StartDragGuide reads model transforms, so it waits until the own board has
                    // loaded.
                    while (!_ownItem.IsLoadFinish())
                    {
                        yield return null;
                    }

                    iTween.CameraFadeAdd();
                    iTween.CameraFadeTo(0.3f, 0f);

                    _guideCamera.enabled = true;

                    StartDragGuide();
                }
                else  //普通流程
                {
                    // Normal flow: draw the own lineup and show the panel with no tutorial.
                    if (_ownItem != null)
                        _ownItem.Show(_ownList);

                    _uiOperate.gameObject.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// 检查指引排兵布阵（从一个位置拖拽到目标位置）
    /// </summary>
    /// <returns></returns>
    private bool CheckGuideDrag()
    {
        PlayerInfo player = Game.getGame()._playerInfo;

        BattleInfo battleInfo = Game.getGame()._battleInfo;

        // Cleared first, so a false result always leaves the field null.
        _guideDragInfo = null;

        // The player's stage check gates the whole tutorial. The drag prototype is then looked up
        // by the current stage id.
        if (player.CheckStageDragGuide(battleInfo))
        {
            WSGuideFormationDragInfo dragInfo = Game.getGame()._wsGuideFormationDragContainer.GetPrototype(battleInfo._stageId);

            // A stage without a drag prototype gets no drag tutorial.
            if (dragInfo == null)
                return false;

            //当存在该兵种的时候，并且不存在该排列方式，需要拖拽
            bool existArmyType = false;

            // The tutorial is skipped as soon as any unit already meets the prototype's condition
            // for position, army type and rush type.
            foreach (MyFormationUnit unit in _ownList)
            {
                //判断是否已经存在了指定的站位，不存在，就拖拽
                if (dragInfo.CheckCondition(new Vector2(unit._posX, unit._posY), unit._baseGeneralInfo._armyType, unit._rushType))
                    return false;

                // Records whether at least one general has the army type the tutorial asks to
                // move.
                if (unit._baseGeneralInfo._armyType == dragInfo._armyType)
                    existArmyType = true;
            }

            //如果不存在该兵种，就退出
            if (!existArmyType)
                return false;

            //目标位置列表
            List<Vector2> posList = new List<Vector2>();
            // Copies the target cells so the prototype's list is not changed by the removals
            // below.
            foreach (Vector2 pos in dragInfo._dragPos)
            {
                posList.Add(pos);
            }

            //将已经站位的位置删除
            foreach (MyFormationUnit unit in _ownList)
            {
                // Cells already occupied by any general, of any army type, are removed from the
                // candidate targets.
                Vector2 position = new Vector2(unit._posX, unit._posY);
                // Remove deletes only the first match, so a cell listed twice in the prototype
                // stays once.
                if (posList.Contains(position))
                    posList.Remove(position);
            }

            //没有空余的目标位置，不需要拖拽
            if (posList.Count == 0)
            {
                // For example, targets {(2,1),(3,1)} with generals on both cells leave nothing
                // free, so there is no tutorial. With only (2,1) taken, (3,1) becomes the target.
                return false;
            }

            // The free cells found above become _emptyPos, and StartDragGuide takes the first of
            // them as its default target.
            _guideDragInfo = new PGGuideDragInfo();
            _guideDragInfo._baseInfo = dragInfo;
            _guideDragInfo._emptyPos = posList;

            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns the world position of a board cell's box on the enemy or own board. Used to place
    /// the fixed-formation guide markers.
    /// </summary>
    private Vector3 FindModelPos(bool isEnemy, BattleFormation pos)
    {
        if (isEnemy)
        {
            return _enemyItem.GetBox(pos._x, pos._y).transform.position;
        }
        else
        {
            return _ownItem.GetBox(pos._x, pos._y).transform.position;
        }
    }

    /// <summary>
    /// Requires a filled _guideDragInfo and a fully loaded own board. It picks the general to drag
    /// and the target cell, moves them onto the BattleSkill layer so the guide camera shows them
    /// through the dimmed screen, and opens the drag guide UI.
    /// </summary>
    private void StartDragGuide()
    {
        //出现了目标位置为空的指引

        //查找已有目标对象
        bool source = true;
        // First it looks for a general of the required army type that already stands on one of the
        // prototype's drag cells.
        foreach (FormatUnit unit in _ownItem._unitList)
        {
            // Such a general can be found here when CheckCondition, which also receives the rush
            // type, rejected its current setup. It then becomes both the source and the target.
            if (_guideDragInfo._baseInfo._dragPos.Contains(new Vector2(unit._formation._x, unit._formation._y)) && unit._baseGeneralInfo._armyType == _guideDragInfo._baseInfo._armyType)
            {
                source = false;
                _guideDragInfo._targetUnit = unit;
                break;
            }
        }

        //查找指引目标
        if (source)
        {
            //目标默认设置为指定
            _guideDragInfo._targetPos = _guideDragInfo._emptyPos[0];

            //从我方中找到对应兵种的武将
            foreach (FormatUnit unit in _ownItem._unitList)
            {
                // Otherwise the default target is the first free cell, and among generals of the
                // right army type the one farthest from it in x is chosen.
                if (unit._baseGeneralInfo._armyType == _guideDragInfo._baseInfo._armyType)
                {
                    // Example: with a target x of 3 and candidates at x 1 and 6, the first
                    // candidate is taken while the target unit is null, then 6 replaces it because
                    // |6-3|=3 is greater than |1-3|=2.
                    if (_guideDragInfo._targetUnit == null || Mathf.Abs(unit._formation._x - _guideDragInfo._targetPos.x) > Mathf.Abs(_guideDragInfo._targetUnit._formation._x - _guideDragInfo._targetPos.x))
                    {
                        _guideDragInfo._targetUnit = unit;
                    }
                }
            }
        }
        else
        {
            // The chosen general is already on a drag cell, so its own cell becomes the target.
            _guideDragInfo._targetPos = new Vector2(_guideDragInfo._targetUnit._formation._x, _guideDragInfo._targetUnit._formation._y);
        }

        //隐藏其他不需要的
        foreach (FormatUnit unit in _ownItem._unitList)
        {
            // Only the chosen general is raised to BattleSkill. Every other own model goes back to
            // Default and disappears from the overlay.
            if (unit._unitGid == _guideDragInfo._targetUnit._unitGid)
            {
                NGUITools.SetLayer(unit._model.gameObject, LayerMask.NameToLayer("BattleSkill"));
            }
            else
            {
                NGUITools.SetLayer(unit._model.gameObject, LayerMask.NameToLayer("Default"));
            }
        }

        //激活目标区域光圈光板
        GameObject targetBox = _ownItem.GetBox((int)_guideDragInfo._targetPos.x, (int)_guideDragInfo._targetPos.y);
        // The target box is raised too, so the overlay shows both ends of the drag.
        NGUITools.SetLayer(targetBox, LayerMask.NameToLayer("BattleSkill"));

        //激活出现动画
        if (_activeMark != null)
        {
            // Clones the loaded ring instead of moving _activeMark, so the shared mark stays
            // available to UpdateActiveMarkState.
            GameObject obj = (Instantiate(_activeMark) as GameObject);
            obj.transform.parent = targetBox.transform;
            obj.transform.localPosition = Vector3.zero;
            // The clone gets the box's layer so the guide camera renders it.
            NGUITools.SetActive(obj, true);
            NGUITools.SetLayer(obj, targetBox.layer);
        }

        //指引拖拽说明
        GameObject objD = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Guide/UI_Guide_Formation_First", ".prefab", typeof(GameObject), false);
        GameObject goD = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, objD, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);

        _guideDragUI = goD.GetComponent<UIGuideFormationFirst>();
        // The drag guide UI receives the general's and the box's positions in NGUI screen space,
        // plus the prototype's text and sound.
        _guideDragUI.Init(WSTools.WorldToNGUIPoint(_guideDragInfo._targetUnit._model.gameObject.transform.position),
            WSTools.WorldToNGUIPoint(targetBox.transform.position), _guideDragInfo._baseInfo._dragText, _guideDragInfo._baseInfo._dragSound);
    }

    /// <summary>
    /// Public entry point for the attack-direction step that follows a drag. It runs as a coroutine
    /// so it can wait a frame after showing the panel.
    /// </summary>
    public void StartTeamTypeGuide()
    {
        StartCoroutine(StartTeamTypeGuideContinue());
    }

    private IEnumerator StartTeamTypeGuideContinue()
    {
        // Closes the drag instruction UI before moving on.
        if (_guideDragUI != null)
        {
            _guideDragUI.Close();
        }

        // Skips directly to the start-button guide when there is no target general, when the
        // prototype asks for no team type, or when the general already has the requested rush
        // type.
        if (_guideDragInfo._targetUnit == null || _guideDragInfo._baseInfo._teamType == TeamType.INVALID || _guideDragInfo._baseInfo._teamType == _guideDragInfo._targetUnit._rushType)
        {
            EndDragGuide();
            yield break;
        }

        // Clears the dim at once so the panel can be used.
        iTween.CameraFadeTo(0f, 0f);

        _uiOperate.gameObject.SetActive(true);

        // Waits one frame after activation before the panel is updated and the guide attaches to a
        // button.
        yield return null;

        // Opens the direction buttons for the target general with its current rush type selected.
        _uiOperate.UpdateNavigation(_guideDragInfo._targetUnit._unitGid, _guideDragInfo._targetUnit._rushType);

        GameObject targetBtn = null;

        // advancedPike and frontAttack both point to the forward button. leftAttack and
        // rightAttack point to their own buttons.
        if (_guideDragInfo._baseInfo._teamType == TeamType.advancedPike || _guideDragInfo._baseInfo._teamType == TeamType.frontAttack)
        {
            targetBtn = _uiOperate._btnForward.gameObject;
        }
        else if (_guideDragInfo._baseInfo._teamType == TeamType.leftAttack)
        {
            targetBtn = _uiOperate._btnLeft.gameObject;
        }
        else if (_guideDragInfo._baseInfo._teamType == TeamType.rightAttack)
        {
            targetBtn = _uiOperate._btnRight.gameObject;
        }

        if (targetBtn != null)
        {
            UIGuideNewManage.Show(string.Empty, targetBtn, null, true);
        }
        else
        {
            // Any other team type has no button to point at, so the tutorial moves on to the start
            // button.
            EndDragGuide();
        }
    }

    /// <summary>
    /// Public entry point that ends the drag tutorial by pointing at the start button.
    /// </summary>
    public void EndDragGuide()
    {
        StartCoroutine(EndDragGuideContinue());
    }

    /// <summary>
    /// Clears the dim, reveals the panel and waits one frame, then places the forced guide pointer
    /// on the start button.
    /// </summary>
    private IEnumerator EndDragGuideContinue()
    {
        iTween.CameraFadeTo(0f, 0f);

        _uiOperate.gameObject.SetActive(true);
        yield return null;

        UIGuideNewManage.Show(string.Empty, _uiOperate._btnStart, null, true);
    }

    /// <summary>
    /// Callback from UIGuideFormation for each guide step, using a 1-based index.
    /// </summary>
    private void UpdateGuideFormation(int index)
    {
        StartCoroutine(UpdateGuideFormationGeneral(index));
    }

    /// <summary>
    /// Index 1 to Count selects element index-1. For example, with three steps, index 3 uses
    /// element 2. Other indices only unlock the guide UI.
    /// </summary>
    private IEnumerator UpdateGuideFormationGeneral(int index)
    {
        if (index > 0 && index <= _guideFormationList.Count)
        {
            WSGuideFormationInfo info = _guideFormationList[index - 1];

            if (info == null)
                yield break;

            // An enemy-side step shows only the enemy generals listed for the step, raised to the
            // overlay, and hides every other enemy model.
            if (info._isEnemySide)
            {
                foreach (FormatUnit unit in _enemyItem._unitList)
                {
                    // Enemies are matched by their unit id, not by their per-battle gid.
                    if (info._enemyGenerals.Contains(unit._unitID))
                    {
                        NGUITools.SetLayer(unit._model.gameObject, LayerMask.NameToLayer("BattleSkill"));
                        unit._model.gameObject.SetActive(true);
                    }
                    else
                    {
                        NGUITools.SetLayer(unit._model.gameObject, LayerMask.NameToLayer("Default"));
                        unit._model.gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                //设置可以显示敌人
                foreach (FormatUnit unit in _enemyItem._unitList)
                {
                    // An own-side step brings all enemies back to normal view, then rebuilds the
                    // own board with only the step's example general.
                    NGUITools.SetLayer(unit._model.gameObject, LayerMask.NameToLayer("Default"));
                    unit._model.gameObject.SetActive(true);
                }

                //重建自己面板
                _ownItem.CleanAll();
                // The example general is built from the step's army type, cell and team type, not
                // from the player's lineup.
                _ownItem.ShowGuide(info._selfArmyType, info._selfPos, info._selfTeamType);

                // Its model must exist before its layer can be changed.
                while (!_ownItem.IsLoadFinish())
                {
                    yield return null;
                }

                // Raises every own model (here only the guide unit) so it shows through the dim.
                foreach (FormatUnit unit in _ownItem._unitList)
                {
                    NGUITools.SetLayer(unit._model.gameObject, LayerMask.NameToLayer("BattleSkill"));
                }
            }
        }

        // Reached after the step's models are ready, so the guide UI accepts the next click only
        // once the step is fully shown.
        if (_guideFormationUI != null)
        {
            _guideFormationUI._clickLock = false;
        }
    }

    /// <summary>
    /// Callback from UIGuideFormation when the fixed-formation tutorial ends.
    /// </summary>
    private void GuideFormationFinish()
    {
        StartCoroutine(GuideFormationFinishContinue());
    }

    /// <summary>
    /// Replaces the guide unit with the real own lineup, waits for it to load, then either
    /// continues with the drag tutorial or returns to the normal screen.
    /// </summary>
    private IEnumerator GuideFormationFinishContinue()
    {
        if (_ownItem != null)
            _ownItem.Show(_ownList);

        // The drag check and StartDragGuide both read the loaded models.
        while (!_ownItem.IsLoadFinish())
        {
            yield return null;
        }

        // The screen is still dimmed from the fixed-formation tutorial, so the drag tutorial can
        // start straight away.
        if (CheckGuideDrag())
        {
            StartDragGuide();
        }
        else
        {
            _uiOperate.gameObject.SetActive(true);
            // Clears the dim and makes every enemy model visible again on the Default layer,
            // undoing the step highlighting.
            iTween.CameraFadeTo(0f, 0f);

            //设置可以显示敌人
            foreach (FormatUnit unit in _enemyItem._unitList)
            {
                NGUITools.SetLayer(unit._model.gameObject, LayerMask.NameToLayer("Default"));
                unit._model.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 自动调整位置
    /// </summary>
    public void OneKeyFormation()
    {
        // Mirrors the own lineup's centre column onto the enemy's centre column by shifting every
        // general sideways by the same number of columns. Rows and rush types stay as they are.
        if (_ownItem == null)
        {
            return;
        }

        // With no generals on either side there is no centre to compute, so nothing changes.
        if (_ownList.Count == 0 || _enemyList.Count == 0)
        {
            return;
        }

        // _battleFormationMaxX is the board width in columns. Valid x values run from 0 to
        // width-1.
        Config conf = Game.getGame()._config;

        //计算敌方理论中线        
        int enemySum = 0;
        int centerLineX = 0;
        int enemyLineX = 0;

        // The enemy centre is the rounded mean x of the stage units. Mathf.RoundToInt rounds .5 to
        // the even number, so 2.5 becomes 2.
        foreach (WSStageUnitInfo info in _enemyList)
        {
            enemySum += info._formation._x;
        }

        //敌方阵列理论中线
        enemyLineX = Mathf.RoundToInt(1f * enemySum / _enemyList.Count);
        // Mirrors the enemy centre onto the own board. For example, width 9 with enemies at x 1, 2
        // and 4 gives a mean of 2.33, rounded to 2, so the target column is 9-2-1=6.
        centerLineX = conf._battleFormationMaxX - enemyLineX - 1;

        int selfSum = 0;
        int selfLineX = 0;
        // Extremes start at the opposite ends of the board so the first unit replaces both.
        int leftmostX = conf._battleFormationMaxX - 1;
        int rightmostX = 0;

        // The displayed units are used, so positions the player has dragged count, not the last
        // server values.
        foreach (FormatUnit unit in _ownItem._unitList)
        {
            selfSum += unit._formation._x;
            if (unit._formation._x < leftmostX)
                leftmostX = unit._formation._x;

            if (unit._formation._x > rightmostX)
                rightmostX = unit._formation._x;
        }

        //己方阵列理论中线
        selfLineX = Mathf.RoundToInt(1f * selfSum / _ownItem._unitList.Count);

        // Example: own units at x 1, 2 and 3 give a centre of 2, so the offset is 6-2=4.
        int offsetX = centerLineX - selfLineX;

        //调整位置最大偏差不超过 = 左侧到最左，或者右侧到最右
        if (offsetX == 0)
            return;

        // The shift is clamped so no general leaves the board: at least -leftmost and at most
        // width-1-rightmost.
        int finalOfffsetX = 0;
        // Example: an offset of -3 with the leftmost general at x 1 is clamped to -1.
        if (offsetX < -leftmostX)
        {
            finalOfffsetX = -leftmostX;
        }
        else if (offsetX > (conf._battleFormationMaxX - rightmostX - 1))
        {
            // Example: width 9 with the rightmost general at x 3 allows at most +5, so an offset
            // of 4 passes unchanged and the units move to 5, 6 and 7.
            finalOfffsetX = (conf._battleFormationMaxX - rightmostX - 1);
        }
        else
        {
            finalOfffsetX = offsetX;
        }

        // After clamping, a general already against the wall can leave a shift of 0, and then
        // nothing is redrawn.
        if (finalOfffsetX == 0)
            return;

        // Writes the shifted cell plus the current row and rush type of each displayed general
        // back into _ownList, matching them by gid.
        foreach (FormatUnit unit in _ownItem._unitList)
        {
            foreach (MyFormationUnit info in _ownList)
            {
                if (info._gId == unit._unitGid)
                {
                    info._posX = unit._formation._x + finalOfffsetX;
                    info._posY = unit._formation._y;

                    info._rushType = unit._rushType;

                    break;
                }
            }
        }

        // Redraws the board from the updated model.
        _ownItem.Show(_ownList);
    }

    /// <summary>
    /// 主要用于在布阵的状态下，也存在修改兵种
    /// </summary>
    public void OpenArmySelect()
    {
        //组队状态下不能进入该界面
        PGGroup group = Game.getGame()._playerInfo._group;

        // A group id above zero means the player is in a group. The army-select screen is then
        // refused with a message.
        if (group._groupId > 0)
        {
            WSMessageDlg.DoModal(Language.Get("你当前在组队状态，无法进行此操作"), true);
            return;
        }

        //保存布阵的数据，因为布阵修改了兵种，需要重新获取服务器的数据，会重置布阵信息
        SaveTempFormation();

        //保存数据
        _startBattle = false;
        // _startBattle is cleared above so that this save's reply only stores the lineup and does
        // not start a fight.
        SaveFormation();

        // Opens the army-select screen. ArmySelectFinish runs when it is done.
        GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Army/UI_Army_Select", ".prefab", typeof(GameObject), false);
        GameObject go = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, obj, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
        UIArmySelect select = go.GetComponent<UIArmySelect>();
        // ArmySelectFinish reloads the lineup, and the CMD_GET_FORMATION reply applies the
        // snapshot taken above to every general that is still present.
        select.Init(ArmySelectFinish);
    }

    /// <summary>
    /// Sends the team change and requests the own lineup again. Generals found in
    /// _tempFormationList keep their dragged cells, while new ones use the server's cells.
    /// </summary>
    private void ArmySelectFinish()
    {
        Game.getGame().SendTeamChange();
        SendGetFormation();
    }

    #region 点击事件
    public void CloseClick()
    {
        // Cleared so that the save below does not trigger a fight in the CMD_SAVE_FORMATION reply.
        _startBattle = false;

        // Battle saves silently. JUST_SET and Arena save and then call the save callback. Explore
        // and Boss send nothing on close.
        if (_formationType == UIFormationType.Battle)
        {
            SaveFormation();
        }
        else if (_formationType == UIFormationType.JUST_SET)
        {
            SaveFormation();

            if (_saveDelegate != null)
            {
                _saveDelegate();
            }
        }
        else if (_formationType == UIFormationType.Arena)
        {
            // The Arena lineup is stored through its own request, ARENA_FORMATION_SET_UP.
            SaveArenaFormation();

            if (_saveDelegate != null)
            {
                _saveDelegate();
            }
        }

        // Runs in every mode, after any save request has been sent.
        Close();
    }

    /// <summary>
    /// Tears the screen down: destroys the panel, notifies the owner, runs the one-shot special
    /// back callback and turns both cameras off, which also stops finger input.
    /// </summary>
    private void Close()
    {
        // The panel is rebuilt by InitUiOprate on the next Show.
        if (_uiOperate != null)
            Object.Destroy(_uiOperate.gameObject);

        if (_closeDelegate != null)
        {
            _closeDelegate.Invoke();
        }

        // Cleared after use, so the special callback runs only on the first Close after the Show
        // that set it.
        if (_specialBackDel != null)
        {
            _specialBackDel.Invoke();
            _specialBackDel = null;
        }

        // Turns off both the formation camera and the guide camera.
        DisableCamera();
    }

    /// <summary>
    /// 开始发送进入战斗
    /// </summary>
    public void StartClick()
    {
        // Set first so that the CMD_SAVE_FORMATION reply knows it should continue into a fight.
        _startBattle = true;

        // In Battle mode the fight is not started here. It is sent from the save reply, after the
        // server has accepted the lineup.
        if (_formationType == UIFormationType.Battle)
        {
            SaveFormation();
        }
        else if (_formationType == UIFormationType.JUST_SET)
        {
            // JUST_SET only stores the lineup, then closes. The save reply does not start a fight,
            // because that needs the Battle type.
            SaveFormation();

            if (_saveDelegate != null)
            {
                _saveDelegate();
            }

            // Close runs without waiting for the save reply.
            Close();
        }
        else if (_formationType == UIFormationType.Explore)
        {
            // The explore fight starts from the EXPLORE_SAVE_FORMATION reply. That handler does
            // not check _startBattle.
            SaveExploreFormation();
        }
        else if (_formationType == UIFormationType.Arena)
        {
            SaveArenaFormation();

            if (_saveDelegate != null)
            {
                _saveDelegate();
            }

            Close();
        }
        else if (_formationType == UIFormationType.Boss)
        {
            // Only the group leader can request the start. Every member, leader included, begins
            // the fight when GROUP_BATTLE_START_PUSH arrives.
            PGGroup group = Game.getGame()._playerInfo._group;

            if (group.isMeLeader())
            {
                Game.getGame().SendGroupStartBattle();
            }
        }
    }
    #endregion

    #region 协议发送
    /// <summary>
    /// 保存临时布阵的数据
    /// </summary>
    private void SaveTempFormation()
    {
        // Snapshots the displayed cells and rush types by gid. Level and base info are not copied,
        // because the merge in CMD_GET_FORMATION uses only position and rush type.
        _tempFormationList.Clear();

        // Reads the board, not _ownList, so unsaved drags are captured.
        foreach (FormatUnit unit in _ownItem._unitList)
        {
            MyFormationUnit info = new MyFormationUnit();
            info._gId = unit._unitGid;
            info._rushType = unit._rushType;
            info._posX = unit._formation._x;
            info._posY = unit._formation._y;

            _tempFormationList.Add(info);
        }
    }

    /// <summary>
    /// 发送保存阵列的请求
    /// </summary>
    private void SaveFormation()
    {
        // Builds a Formation with one TeamUnit per displayed general (officer id, grid cell and
        // rush type) and sends it as CMD_SAVE_FORMATION.
        Formation fo = new Formation();

        // The board's units are the source, so the saved lineup is exactly what is on screen.
        foreach (FormatUnit unit in _ownItem._unitList)
        {
            TeamUnit tu = new TeamUnit();

            tu.officerId = unit._unitGid;
            Tag po = new Tag();
            po.x = unit._formation._x;
            po.y = unit._formation._y;

            tu.position = po;

            // The rush type set through the direction buttons is saved together with the cell.
            tu.teamType = unit._rushType;

            fo.teamUnits.Add(tu);
        }

        // The reply is handled in CMD_SAVE_FORMATION, which may continue into a fight.
        SendRequestSetUpFormation(fo);
    }

    /// <summary>
    /// 发送请求，保存阵列
    /// </summary>
    /// <param name="fo"></param>
    private void SendRequestSetUpFormation(Formation fo)
    {
        // Wraps the formation in its request message and sends it with the standard
        // serialize-and-rewind pattern.
        SetUpFormationRequest request = new SetUpFormationRequest();

        request.formation = fo;

        MemoryStream stream = new MemoryStream();
        Serializer.Serialize<SetUpFormationRequest>(stream, request);
        // Rewinding is required so Send reads the serialized bytes from the start.
        stream.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.CMD_SAVE_FORMATION, stream, true);
    }

    /// <summary>
    /// 发送保存雄关布阵
    /// </summary>
    private void SaveExploreFormation()
    {
        // Explore uses its own message with ExploreGeneralUnit entries, built from the displayed
        // units in the same way as SaveFormation.
        ExploreSaveFormationRequest req = new ExploreSaveFormationRequest();

        foreach (FormatUnit unit in _ownItem._unitList)
        {
            ExploreGeneralUnit info = new ExploreGeneralUnit();
            info.officerId = unit._unitGid;
            Tag pos = new Tag();
            pos.x = unit._formation._x;
            pos.y = unit._formation._y;

            info.position = pos;
            info.teamType = unit._rushType;

            req.generalUnits.Add(info);
        }

        MemoryStream stream = new MemoryStream();
        Serializer.Serialize<ExploreSaveFormationRequest>(stream, req);
        stream.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.EXPLORE_SAVE_FORMATION, stream, true);
    }

    /// <summary>
    /// 发送保存竞技场布阵
    /// </summary>
    private void SaveArenaFormation()
    {
        //保存排兵布阵
        SetUpArenaFormationRequest request = new SetUpArenaFormationRequest();
        // Built from the displayed units with the same TeamUnit layout as SaveFormation, but sent
        // as ARENA_FORMATION_SET_UP.
        Formation fo = new Formation();

        foreach (FormatUnit unit in _ownItem._unitList)
        {
            TeamUnit tu = new TeamUnit();

            tu.officerId = unit._unitGid;
            Tag po = new Tag();
            po.x = unit._formation._x;
            po.y = unit._formation._y;

            tu.position = po;

            tu.teamType = unit._rushType;

            fo.teamUnits.Add(tu);
        }

        // No handler for the arena save reply appears in onReceiveEvent.
        request.formation = fo;

        MemoryStream stream = new MemoryStream();
        Serializer.Serialize<SetUpArenaFormationRequest>(stream, request);
        stream.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.ARENA_FORMATION_SET_UP, stream, true);
    }
    #endregion

    #region event handler
    /// <summary>
    /// Registers for finger events and network replies while the component is enabled. OnDisable
    /// undoes both, so replies are handled even while the cameras are off.
    /// </summary>
    void OnEnable()
    {
        FingerEventManage.Instance.AddFingerEvent(this);

        // The priority is set right after registration, before any finger event reaches this
        // handler.
        this.Priority = FingerEventProiority.FINGER_EVENT_PROIORITY_ONE;

        // Every server reply passes through onReceiveEvent, which ignores commands it has no case
        // for.
        Game.getGame().AddReceiveDelegate(onReceiveEvent);
    }

    /// <summary>
    /// Unregisters what OnEnable registered, so a disabled screen gets no input and no replies.
    /// </summary>
    void OnDisable()
    {
        // Removal is skipped while FingerEventManage.IsDestroying is set.
        if (!FingerEventManage.IsDestroying)
        {
            FingerEventManage.Instance.RemoveFingerEvent(this);
        }

        // Without this, replies would still reach a disabled screen.
        Game.getGame().RemoveReceiveDelegate(onReceiveEvent);
    }

    /// <summary>
    /// Ends a drag or tap on the own board. In Boss mode only the leader's input is passed on, and
    /// other members are ignored without a message.
    /// </summary>
    public override bool OnFingerUp(int fingerIndex, Vector2 fingerPos, float timeHeldDown)  //手指抬起
    {
        // With the formation camera off, the event is reported as not handled.
        if (!_camera.enabled)
            return false;

        if (_formationType == UIFormationType.Boss)
        {
            PGGroup group = Game.getGame()._playerInfo._group;

            if (group.isMeLeader())
                _ownItem.OnUp(fingerPos);
        }
        else
            _ownItem.OnUp(fingerPos);

        // Returns true whenever the camera is on, even when a non-leader's input was ignored.
        return true;
    }

    /// <summary>
    /// Starts a drag or tap on the own board. Here a non-leader in Boss mode gets a message saying
    /// only the leader can arrange the lineup.
    /// </summary>
    public override bool OnFingerDown(int fingerIndex, Vector2 fingerPos)
    {
        if (!_camera.enabled)
            return false;

        // The permission message appears only on touch-down, so a non-leader sees it once per
        // touch.
        if (_formationType == UIFormationType.Boss)
        {
            PGGroup group = Game.getGame()._playerInfo._group;

            if (group.isMeLeader())
                _ownItem.OnHitDown(fingerPos);
            else
                WSMessageDlg.DoModal(Language.Get("队长才有操作布阵的权限"), true);
        }
        else
            _ownItem.OnHitDown(fingerPos);

        return true;
    }

    /// <summary>
    /// Moves the dragged general: the screen point is turned into a world point on _plane through
    /// the formation camera and passed to the own board.
    /// </summary>
    public override bool OnFingerDragMove(int fingerIndex, Vector2 fingerPos, Vector2 delta)
    {
        if (!_camera.enabled)
            return false;

        // Projection uses _camera and not the guide camera, because both share the same view.
        Vector3 dragPos = WSTools.ScreenPointToWorldPointOnPlane(fingerPos, _plane, _camera);

        if (_formationType == UIFormationType.Boss)
        {
            PGGroup group = Game.getGame()._playerInfo._group;

            if (group.isMeLeader())
                _ownItem.OnDrag(dragPos);
        }
        else
            _ownItem.OnDrag(dragPos);

        return true;
    }
    #endregion

    #region 界面响应
    /// <summary>
    /// Called by the panel when a direction is chosen. It redraws the general's arrow and, for the
    /// Boss leader, sends the change to the group.
    /// </summary>
    public void UpdateNav(long id, ixteTro.TeamType type)
    {
        // The arrow is updated locally in every mode, before any permission check.
        _ownItem.UpdateArrow(id, type);

        if (_formationType == UIFormationType.Boss)
        {
            PGGroup group = Game.getGame()._playerInfo._group;

            if (group.isMeLeader())
            {
                GroupFormatUnit actUnit = group._groupBattleInfo.FindFormatUnit(id);

                // A request is sent only when the type really changed. The cache is updated first,
                // so the later push compares equal and causes no redraw.
                if (actUnit != null && actUnit.teamType != type)
                {
                    actUnit.teamType = type;

                    Game.getGame().SendGroupChangeFormat(actUnit);
                }
            }
        }
    }

    /// <summary>
    /// 获取阵列上武将的兵种类型
    /// </summary>
    /// <param name="gId"></param>
    /// <returns></returns>
    public ArmyType GetUnitArmyType(long gId)
    {
        // Looks up the general by gid in _ownList, not on the displayed board.
        foreach (MyFormationUnit unit in _ownList)
        {
            if (unit._gId == gId)
            {
                return unit._baseGeneralInfo._armyType;
            }
        }

        // An unknown gid returns ARMY_TYPE_GONG instead of an error value.
        return ArmyType.ARMY_TYPE_GONG;
    }

    /// <summary>
    /// 单点武将的时候，显示导航
    /// </summary>
    /// <param name="id"></param>
    private void ClickGeneral(long id)
    {
        // Callback from the own board when a general is tapped. It opens the direction panel with
        // that general's current rush type.
        foreach (FormatUnit unit in _ownItem._unitList)
        {
            if (unit._unitGid == id)
            {
                _uiOperate.UpdateNavigation(id, unit._rushType);
                break;
            }
        }
    }
    #endregion

    #region 发送协议
    /// <summary>
    /// Starts a normal PvE stage for the current battle info's stage id and type. The reply is
    /// CMD_PVE_START.
    /// </summary>
    private void SendStartFight()
    {
        FightStartRequest req = new FightStartRequest();
        req.stageId = Game.getGame()._battleInfo._stageId;
        req.stageType = Game.getGame()._battleInfo._stageType;

        MemoryStream stream = new MemoryStream();
        Serializer.Serialize<FightStartRequest>(stream, req);
        stream.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.CMD_PVE_START, stream, true);
    }

    /// <summary>
    /// Starts a fief fight against an NPC for the battle info's fief id. The reply is
    /// FIEF_NPC_FIGHT.
    /// </summary>
    private void SendStartFiefNpc()
    {
        FightCityStartRequest req = new FightCityStartRequest();
        req.cityId = Game.getGame()._battleInfo._fiefId;
        MemoryStream stream = new MemoryStream();
        Serializer.Serialize<FightCityStartRequest>(stream, req);
        stream.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.FIEF_NPC_FIGHT, stream, true);
    }

    /// <summary>
    /// Starts a fief fight against another player, sending both the fief id and the target role id.
    /// The reply is FIEF_ROB_FIGHT.
    /// </summary>
    private void SendStartFiefPlayer()
    {
        FightRobCityStartRequest req = new FightRobCityStartRequest();
        req.cityId = Game.getGame()._battleInfo._fiefId;
        req.roleId = Game.getGame()._battleInfo._fiefTargetID;
        MemoryStream stream = new MemoryStream();
        Serializer.Serialize<FightRobCityStartRequest>(stream, req);
        stream.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.FIEF_ROB_FIGHT, stream, true);
    }

    /// <summary>
    /// Starts the explore fight for the battle info's stage id. It is sent from the
    /// EXPLORE_SAVE_FORMATION reply.
    /// </summary>
    private void SendStartExplore()
    {
        ExploreStartRequest req = new ExploreStartRequest();
        req.stageId = Game.getGame()._battleInfo._stageId;
        MemoryStream stream = new MemoryStream();
        Serializer.Serialize<ExploreStartRequest>(stream, req);
        stream.Seek(0, SeekOrigin.Begin);
        Game.getGame().Send((int)CMD.EXPLORE_FIGHT, stream, true);
    }
    #endregion

    #region 返回协议
    /// <summary>
    /// 接受到协议
    /// </summary>
    /// <param name="cmd"></param>
    /// <param name="data"></param>
    ///
    public void onReceiveEvent(int cmd, byte[] data)
    {
        // Each case deserializes its own response type from the raw bytes. A nonzero
        // messageResponse.state is an error, and its msg is shown in a modal dialog.
        switch ((CMD)cmd)
        {
            // A group player-state push closes the screen for reason codes 2, 3 and 4. Other codes
            // are ignored.
            case CMD.GROUP_PLAYER_STATE:
                {
                    GroupPlayerStateResponse resp = Serializer.Deserialize<GroupPlayerStateResponse>(Game.BytesToStream(data));

                    // Closing here also destroys the panel and turns off input.
                    if (resp.reason == 2 || resp.reason == 3 || resp.reason == 4)
                    {
                        Close();
                    }
                }
                break;
            // The leader's own change request only needs error feedback. The board was already
            // updated locally.
            case CMD.GROUP_CHANGE_FORMAT:
                {
                    GroupChangeFormatResponse resp = Serializer.Deserialize<GroupChangeFormatResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.GROUP_CHANGE_FORMAT, resp, 1);

                    if (resp.messageResponse.state != 0)
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg, true);
                    }
                    break;
                }
            // Pushed to every group member. It has no state check and builds the boss battle
            // directly.
            case CMD.GROUP_BATTLE_START_PUSH:
                {
                    GroupStartBattlePushResponse resp = Serializer.Deserialize<GroupStartBattlePushResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.GROUP_BATTLE_START_PUSH, resp, 1);

                    HandlePveBossResp(resp);
                    break;
                }
            // On success nothing happens here. The fight begins when GROUP_BATTLE_START_PUSH
            // arrives.
            case CMD.GROUP_START_BATTLE:
                {
                    GroupStartBattleResponse resp = Serializer.Deserialize<GroupStartBattleResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.GROUP_START_BATTLE, resp, 1);

                    // The empty success branch exists because the start comes through the push
                    // case above.
                    if (resp.messageResponse.state == 0)
                    {
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg, true);
                    }
                }
                break;
            // Applies another member's lineup change to this screen in Boss mode, redrawing only
            // the parts that differ from the cached group record.
            case CMD.GROUP_CHANGE_FORMAT_PUSH:
                {
                    GroupChangeFormatPushResponse resp = Serializer.Deserialize<GroupChangeFormatPushResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.GROUP_CHANGE_FORMAT_PUSH, resp, 1);

                    // Outside Boss mode the push is ignored.
                    if (_formationType == UIFormationType.Boss)
                    {
                        PGGroup group = Game.getGame()._playerInfo._group;

                        GroupFormatUnit actUnit = group._groupBattleInfo.FindFormatUnit(resp.unit.officerId);

                        if (actUnit != null)
                        {
                            // The position is compared with the cache before the cache is
                            // overwritten. Otherwise the change could never be detected.
                            if (actUnit.position.x != resp.unit.position.x || actUnit.position.y != resp.unit.position.y)
                            {
                                BattleFormation pos = new BattleFormation((int)resp.unit.position.x, (int)resp.unit.position.y);
                                _ownItem.UpdateFormatUnit(actUnit.officerId, pos);
                            }

                            // Only the arrow is redrawn for a rush-type change. The general is not
                            // moved.
                            if (actUnit.teamType != resp.unit.teamType)
                            {
                                _ownItem.UpdateArrow(actUnit.officerId, resp.unit.teamType);
                            }

                            // The cache is updated last, so the next push is compared against this
                            // state.
                            actUnit.position = resp.unit.position;
                            actUnit.teamType = resp.unit.teamType;
                        }
                    }
                }
                break;
            // Rebuilds _ownList from the saved lineup, preferring snapshot cells from
            // _tempFormationList, then calls ShowSelf. This serves Battle, JUST_SET and the reload
            // after army selection.
            case CMD.CMD_GET_FORMATION:
                {
                    ShowFormationResponse resp = Serializer.Deserialize<ShowFormationResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.CMD_GET_FORMATION, resp, 1);

                    // On failure the screen stays open with whatever was drawn before.
                    if (resp.messageResponse.state == 0)
                    {
                        _ownList.Clear();

                        foreach (TeamUnit unitInfo in resp.formation.teamUnits)
                        {
                            MyFormationUnit unit = new MyFormationUnit();
                            unit._gId = unitInfo.officerId;

                            //是否存在暂存部份，如果临时已经存在，使用临时的记录数值，不存在使用获取的数值
                            bool isTemp = false;
                            // A snapshot entry with the same officer id overrides the server's
                            // cell and rush type.
                            foreach (MyFormationUnit tempUnit in _tempFormationList)
                            {
                                if (tempUnit._gId == unitInfo.officerId)
                                {
                                    isTemp = true;
                                    unit._posX = tempUnit._posX;
                                    unit._posY = tempUnit._posY;
                                    unit._rushType = tempUnit._rushType;
                                    break;
                                }
                            }

                            // Generals missing from the snapshot, such as newly added ones, take
                            // the server's values.
                            if (!isTemp)
                            {
                                unit._posX = (int)unitInfo.position.x;
                                unit._posY = (int)unitInfo.position.y;
                                unit._rushType = unitInfo.teamType;
                            }

                            // Level, rank and base info come from the player's own general list. A
                            // general not found there is added without them.
                            GeneralInfo genInfo = Game.getGame()._playerInfo.GetGeneralWithGID(unitInfo.officerId);
                            if (genInfo != null)
                            {
                                unit._level = genInfo.Lv;
                                unit._qLevel = genInfo._rankLevel;
                                unit._baseGeneralInfo = genInfo._baseGeneralInfo;
                            }

                            _ownList.Add(unit);
                        }
                        ShowSelf();
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg, true);
                    }
                }
                break;
            // Like CMD_GET_FORMATION, but each unit also carries HP and morale for display. There
            // is no snapshot merge, and a failure closes the screen.
            case CMD.EXPLORE_GET_FORMATION:
                {
                    ExploreGetFormationResponse resp = Serializer.Deserialize<ExploreGetFormationResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.EXPLORE_GET_FORMATION, resp, 1);

                    if (resp.messageResponse.state == 0)
                    {
                        _ownList.Clear();
                        foreach (ExploreGeneralUnit unitInfo in resp.generalUnits)
                        {
                            MyFormationUnit unit = new MyFormationUnit();
                            unit._gId = unitInfo.officerId;
                            unit._posX = (int)unitInfo.position.x;
                            unit._posY = (int)unitInfo.position.y;
                            unit._rushType = unitInfo.teamType;
                            // Turns on the HP and morale bars for this mode only.
                            unit._showHpMorale = true;
                            unit._hpPercent = unitInfo.hpPercent;

                            GeneralInfo genInfo = Game.getGame()._playerInfo.GetGeneralWithGID(unitInfo.officerId);
                            if (genInfo != null)
                            {
                                unit._level = genInfo.Lv;
                                unit._qLevel = genInfo._rankLevel;
                                unit._baseGeneralInfo = genInfo._baseGeneralInfo;

                                WSSkillInfo activeSkill = genInfo.ActiveSkill;
                                if (activeSkill != null)
                                {
                                    // Morale is shown as a fraction of the active skill's morale
                                    // cost. For example, morale 30 against a skill cost of 60
                                    // gives 0.5. Without an active skill it is 0.
                                    unit._moralePercent = (unitInfo.morale * 1f) / (activeSkill._morale * 1f);
                                }
                                else
                                {
                                    unit._moralePercent = 0f;
                                }
                            }

                            _ownList.Add(unit);
                        }

                        ShowSelf();
                    }
                    else
                    {
                        // Unlike the normal lineup case, an explore failure also closes the
                        // screen.
                        WSMessageDlg.DoModal(resp.messageResponse.msg, true);
                        Close();
                    }
                }
                break;
            // Arena lineup reply, built the same way as the explore one but without HP or morale.
            // A failure closes the screen.
            case CMD.ARENA_FORMATION_GET:
                {
                    ShowArenaFormationResponse resp = Serializer.Deserialize<ShowArenaFormationResponse>(Game.BytesToStream(data));

                    if (resp.messageResponse.state == 0)
                    {
                        _ownList.Clear();
                        foreach (TeamUnit unitInfo in resp.formation.teamUnits)
                        {
                            MyFormationUnit unit = new MyFormationUnit();
                            unit._gId = unitInfo.officerId;
                            unit._posX = (int)unitInfo.position.x;
                            unit._posY = (int)unitInfo.position.y;
                            unit._rushType = unitInfo.teamType;

                            GeneralInfo genInfo = Game.getGame()._playerInfo.GetGeneralWithGID(unitInfo.officerId);
                            if (genInfo != null)
                            {
                                unit._level = genInfo.Lv;
                                unit._qLevel = genInfo._rankLevel;
                                unit._baseGeneralInfo = genInfo._baseGeneralInfo;
                            }

                            _ownList.Add(unit);
                        }

                        ShowSelf();
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg, true);
                        Close();
                    }
                }
                break;
            // A successful save continues into a fight only when StartClick set _startBattle in
            // Battle mode. Close and army selection leave the flag false, so their saves only
            // store the lineup.
            case CMD.CMD_SAVE_FORMATION:
                {
                    SetUpFormationResponse resp = Serializer.Deserialize<SetUpFormationResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.CMD_SAVE_FORMATION, resp, 1);

                    //当保存布阵成功的时候，如果标记start成功，就开始关卡战斗
                    if (resp.messageResponse.state == 0)
                    {
                        // JUST_SET saves also arrive here, but the mode check keeps them from
                        // starting a fight.
                        if (_startBattle && _formationType == UIFormationType.Battle)
                        {
                            // Each battle type has its own start request. A type not listed here
                            // sends nothing after the save.
                            if (_battleType == BattleType.PVE_NORMAL)
                            {
                                SendStartFight();
                            }
                            else if (_battleType == BattleType.PVE_FIEF_NPC)
                            {
                                SendStartFiefNpc();
                            }
                            else if (_battleType == BattleType.PVE_FIEF_ROB)
                            {
                                SendStartFiefPlayer();
                            }
                            else if (_battleType == BattleType.PVE_PROVING)
                            {
                                Game.getGame().SendRequestProvingFight(Game.getGame()._battleInfo._stageId);
                            }
                            else if (_battleType == BattleType.PVP_NORMAL)
                            {
                                Game.getGame().SendArenaFight(Game.getGame()._battleInfo._attackRank);
                            }
                            else if (_battleType == BattleType.PVP_TEST)
                            {
                                Game.getGame().SendPvpTestFight(Game.getGame()._battleInfo._enemyRoleId);
                            }
                        }
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg, true);
                    }
                }
                break;
            // Successful explore saves always go on to the explore fight, because the explore
            // lineup is saved only from StartClick.
            case CMD.EXPLORE_SAVE_FORMATION:
                {
                    ExploreSaveFormationResponse resp = Serializer.Deserialize<ExploreSaveFormationResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.EXPLORE_SAVE_FORMATION, resp, 1);

                    //当保存布阵成功的时候，如果标记start成功，就开始关卡战斗
                    if (resp.messageResponse.state == 0)
                    {
                        // The reply is handled in the EXPLORE_FIGHT case.
                        SendStartExplore();
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg, true);
                    }
                }
                break;
            // The start replies below share one shape: on success a handler fills Game's battle
            // info from the reply and calls StartBattle.
            case CMD.CMD_PVE_START:
                {
                    FightStartResponse resp = Serializer.Deserialize<FightStartResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.CMD_PVE_START, resp, 1);

                    if (resp.messageResponse.state == 0)
                    {
                        HandlePveResp(resp);
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg, true);
                    }
                }
                break;
            case CMD.FIEF_NPC_FIGHT:
                {
                    FightCityStartResponse resp = Serializer.Deserialize<FightCityStartResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.FIEF_NPC_FIGHT, resp, 1);

                    if (resp.messageResponse.state == 0)
                    {
                        HandlePveFiefNpcResp(resp);
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg, true);
                    }
                }
                break;
            case CMD.FIEF_ROB_FIGHT:
                {
                    FightRobCityStartResponse resp = Serializer.Deserialize<FightRobCityStartResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.FIEF_ROB_FIGHT, resp, 1);

                    if (resp.messageResponse.state == 0)
                    {
                        HandlePveFiefRobResp(resp);
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg, true);
                    }
                }
                break;
            case CMD.PROVING_FIGHT:
                {
                    ProvingFightStartResponse resp = Serializer.Deserialize<ProvingFightStartResponse>(Game.BytesToStream(data));                    
                    Game.DebugPort(CMD.PROVING_FIGHT, resp, 1);

                    if (resp.messageResponse.state == 0)
                    {
                        HandlePveProvingFight(resp);
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg, true);
                    }
                }
                break;
            case CMD.EXPLORE_FIGHT:
                {
                    ExploreStartResponse resp = Serializer.Deserialize<ExploreStartResponse>(Game.BytesToStream(data));                    
                    Game.DebugPort(CMD.EXPLORE_FIGHT, resp, 1);

                    if (resp.messageResponse.state == 0)
                    {
                        HandleExploreFight(resp);
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg, true);
                    }
                }
                break;
            // An arena fight reply starts the battle directly. It does not fill the unit lists
            // here.
            case CMD.ARENA_BATTLE:
                {
                    FightArenaStartResponse resp = Serializer.Deserialize<FightArenaStartResponse>(Game.BytesToStream(data));

                    if (resp.messageResponse.state == 0)
                    {
                        // StartBattle also finishes the arena guide if it is active.
                        StartBattle();
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg, true);

                        //竞技场指引状态下，结束当前指引
                        PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;

                        // When the arena tutorial is active, an error ends it: the start button is
                        // handed back to the guide manager, completion is reported and the guide
                        // is marked as just finished.
                        if (guideManage.CheckCurGuide(WSGuideType.ARENA))
                        {
                            UIGuideNewManage.ResetParent(_uiOperate._btnStart);

                            guideManage.SendGuideFinish();
                            guideManage.FinishCurGuide();
                            guideManage._justFinishGuide = true; 
                        }
                    }
                }
                break;
            // Fight-image reply. On success HandleFightImage fills the battle info and starts the
            // fight.
            case CMD.FIGHT_IMAGE:
                {
                    FightImageStartResponse resp = Serializer.Deserialize<FightImageStartResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.FIGHT_IMAGE, resp, 1);

                    if (resp.messageResponse.state == 0)
                    {
                        HandleFightImage(resp);
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg, true);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// 响应PVE
    /// </summary>
    /// <param name="resp"></param>
    private void HandlePveBossResp(GroupStartBattlePushResponse resp)
    {
        
        // Reuses the current battle info object, which must exist. Show in Boss mode already read
        // its type from it.
        BattleInfo fightInfo = Game.getGame()._battleInfo;

        PGGroup group = Game.getGame()._playerInfo._group;

        // Boss fights set their own type, side and scene from the group's boss info, because the
        // group start push carries no stage data.
        fightInfo._type = BattleType.PVE_BOSS;
        fightInfo._isLeft = true;
        // The scene id comes from the group's boss info, not from the reply.
        fightInfo._battleSceneId = group._bossInfo._sceneId;

        fightInfo._timeLimit = resp.timeLimit;

        fightInfo._selfRoleId = Game.getGame()._playerInfo._roleId;
        fightInfo._enemyRoleId = 0;

        // Own units face rotation 0 and enemies face 180 so the two sides look at each other.
        // Enemies are marked as AI-controlled.
        fightInfo._selfUnitList.Clear();
        foreach (FightUnit unitInfo in resp.fightUnits)
        {
            fightInfo._selfUnitList.Add(GenerateUnitInfo(unitInfo, 0, BattleGeneralType.BATTLE_GENERAL_SELF));
        }

        fightInfo._enemyUnitList.Clear();
        foreach (FightUnit unitInfo in resp.targetFightUnits)
        {
            // Enemy units come from targetFightUnits and use GenerateUnitInfo with a rotation of
            // 180.
            fightInfo._enemyUnitList.Add(GenerateUnitInfo(unitInfo, 180, BattleGeneralType.BATTLE_GENERAL_ENEMY_AI));
        }

        // Unlike the other start handlers, boss fights skip combo-skill setup and
        // BattleDataAnalysis.
        StartBattle();
    }

    /// <summary>
    /// Normal PvE start: copies the time limit, sets the role ids (the enemy role is 0), rebuilds
    /// both unit lists, sets up both sides' combo skills and battle analysis, then starts the
    /// fight.
    /// </summary>
    private void HandlePveResp(FightStartResponse resp)
    {
        BattleInfo fightInfo = Game.getGame()._battleInfo;

        fightInfo._timeLimit = resp.timeLimit;

        fightInfo._selfRoleId = Game.getGame()._playerInfo._roleId;
        fightInfo._enemyRoleId = 0;

        fightInfo._selfUnitList.Clear();
        foreach (FightUnit unitInfo in resp.fightUnits)
        {
            fightInfo._selfUnitList.Add(GenerateUnitInfo(unitInfo, 0, BattleGeneralType.BATTLE_GENERAL_SELF));
        }

        // The enemy list is cleared before refilling so units from an earlier fight do not stay.
        fightInfo._enemyUnitList.Clear();
        foreach (FightUnit unitInfo in resp.targetFightUnits)
        {
            fightInfo._enemyUnitList.Add(GenerateUnitInfo(unitInfo, 180, BattleGeneralType.BATTLE_GENERAL_ENEMY_AI));
        }

        //初始化战斗
        fightInfo.InitMyComboSkill();

        //初始化敌方连击技能
        fightInfo.InitEnemyComboSkill();

        //开始计算的相关数据
        BattleDataAnalysis.GetInstance().InitNormal(resp.fightUnits);

        StartBattle();
    }

    /// <summary>
    /// 响应地块NPC
    /// </summary>
    /// <param name="resp"></param>
    private void HandlePveFiefNpcResp(FightCityStartResponse resp)
    {
        // Fief NPC start, filled in the same way as a normal PvE start.
        BattleInfo fightInfo = Game.getGame()._battleInfo;

        fightInfo._timeLimit = resp.timeLimit;

        fightInfo._selfRoleId = Game.getGame()._playerInfo._roleId;
        fightInfo._enemyRoleId = 0;

        fightInfo._selfUnitList.Clear();
        foreach (FightUnit unitInfo in resp.fightUnits)
        {
            fightInfo._selfUnitList.Add(GenerateUnitInfo(unitInfo, 0, BattleGeneralType.BATTLE_GENERAL_SELF));
        }

        fightInfo._enemyUnitList.Clear();
        foreach (FightUnit unitInfo in resp.targetFightUnits)
        {
            fightInfo._enemyUnitList.Add(GenerateUnitInfo(unitInfo, 180, BattleGeneralType.BATTLE_GENERAL_ENEMY_AI));
        }

        //初始化战斗
        fightInfo.InitMyComboSkill();

        //初始化敌方连击技能
        fightInfo.InitEnemyComboSkill();

        //开始计算的相关数据
        BattleDataAnalysis.GetInstance().InitNormal(resp.fightUnits);

        StartBattle();
    }

    /// <summary>
    /// 响应地块抢夺
    /// </summary>
    /// <param name="resp"></param>
    private void HandlePveFiefRobResp(FightRobCityStartResponse resp)
    {
        // Fief rob start. The enemy role id is still set to 0 here, even though the request named
        // a target player.
        BattleInfo fightInfo = Game.getGame()._battleInfo;

        fightInfo._timeLimit = resp.timeLimit;

        fightInfo._selfRoleId = Game.getGame()._playerInfo._roleId;
        fightInfo._enemyRoleId = 0;

        fightInfo._selfUnitList.Clear();
        foreach (FightUnit unitInfo in resp.fightUnits)
        {
            fightInfo._selfUnitList.Add(GenerateUnitInfo(unitInfo, 0, BattleGeneralType.BATTLE_GENERAL_SELF));
        }

        fightInfo._enemyUnitList.Clear();
        foreach (FightUnit unitInfo in resp.targetFightUnits)
        {
            fightInfo._enemyUnitList.Add(GenerateUnitInfo(unitInfo, 180, BattleGeneralType.BATTLE_GENERAL_ENEMY_AI));
        }

        //初始化战斗
        fightInfo.InitMyComboSkill();

        //初始化敌方连击技能
        fightInfo.InitEnemyComboSkill();

        //开始计算的相关数据
        BattleDataAnalysis.GetInstance().InitNormal(resp.fightUnits);

        StartBattle();
    }

    /// <summary>
    /// Proving fight start, filled in the same way as normal PvE. StartBattle later stores its
    /// story-skip flags because _battleType is PVE_PROVING.
    /// </summary>
    private void HandlePveProvingFight(ProvingFightStartResponse resp)
    {
        BattleInfo fightInfo = Game.getGame()._battleInfo;

        fightInfo._timeLimit = resp.timeLimit;

        fightInfo._selfRoleId = Game.getGame()._playerInfo._roleId;
        fightInfo._enemyRoleId = 0;

        fightInfo._selfUnitList.Clear();
        foreach (FightUnit unitInfo in resp.fightUnits)
        {
            fightInfo._selfUnitList.Add(GenerateUnitInfo(unitInfo, 0, BattleGeneralType.BATTLE_GENERAL_SELF));
        }

        fightInfo._enemyUnitList.Clear();
        foreach (FightUnit unitInfo in resp.targetFightUnits)
        {
            fightInfo._enemyUnitList.Add(GenerateUnitInfo(unitInfo, 180, BattleGeneralType.BATTLE_GENERAL_ENEMY_AI));
        }

        //初始化战斗
        fightInfo.InitMyComboSkill();

        //初始化敌方连击技能
        fightInfo.InitEnemyComboSkill();

        //开始计算的相关数据
        BattleDataAnalysis.GetInstance().InitNormal(resp.fightUnits);

        StartBattle();
    }

    /// <summary>
    /// 响应雄关探索
    /// </summary>
    /// <param name="resp"></param>
    private void HandleExploreFight(ExploreStartResponse resp)
    {
        // Explore fight start, filled in the same way as normal PvE.
        BattleInfo fightInfo = Game.getGame()._battleInfo;

        fightInfo._timeLimit = resp.timeLimit;

        fightInfo._selfRoleId = Game.getGame()._playerInfo._roleId;
        fightInfo._enemyRoleId = 0;

        fightInfo._selfUnitList.Clear();
        foreach (FightUnit unitInfo in resp.fightUnits)
        {
            fightInfo._selfUnitList.Add(GenerateUnitInfo(unitInfo, 0, BattleGeneralType.BATTLE_GENERAL_SELF));
        }

        fightInfo._enemyUnitList.Clear();
        foreach (FightUnit unitInfo in resp.targetFightUnits)
        {
            fightInfo._enemyUnitList.Add(GenerateUnitInfo(unitInfo, 180, BattleGeneralType.BATTLE_GENERAL_ENEMY_AI));
        }

        //初始化战斗
        fightInfo.InitMyComboSkill();

        //初始化敌方连击技能
        fightInfo.InitEnemyComboSkill();

        //开始计算的相关数据
        BattleDataAnalysis.GetInstance().InitNormal(resp.fightUnits);

        StartBattle();
    }

    /// <summary>
    /// 处理照片战斗
    /// </summary>
    /// <param name="resp"></param>
    private void HandleFightImage(FightImageStartResponse resp)
    {
        // Fight-image start. It is filled like the others, but the enemy role id is left as it
        // was.
        BattleInfo fightInfo = Game.getGame()._battleInfo;

        fightInfo._timeLimit = resp.timeLimit;

        // _enemyRoleId is not written here, unlike in the other start handlers.
        fightInfo._selfRoleId = Game.getGame()._playerInfo._roleId;

        fightInfo._selfUnitList.Clear();
        foreach (FightUnit unitInfo in resp.fightUnits)
        {
            fightInfo._selfUnitList.Add(GenerateUnitInfo(unitInfo, 0, BattleGeneralType.BATTLE_GENERAL_SELF));
        }

        fightInfo._enemyUnitList.Clear();
        foreach (FightUnit unitInfo in resp.targetFightUnits)
        {
            fightInfo._enemyUnitList.Add(GenerateUnitInfo(unitInfo, 180, BattleGeneralType.BATTLE_GENERAL_ENEMY_AI));
        }

        //初始化战斗
        fightInfo.InitMyComboSkill();

        //初始化敌方连击技能
        fightInfo.InitEnemyComboSkill();

        //开始计算的相关数据
        BattleDataAnalysis.GetInstance().InitNormal(resp.fightUnits);

        StartBattle();
    }

    /// <summary>
    /// Converts one server FightUnit into a BattleUnitInfo. The caller supplies the facing and the
    /// controller type, and boss and morale-cap data are added from the local tables.
    /// </summary>
    private BattleUnitInfo GenerateUnitInfo(FightUnit fUnit, int rotate, BattleGeneralType gType)
    {
        BattleUnitInfo unit = new BattleUnitInfo();
        unit._gGeneralId = fUnit.officerId;
        unit._dataId = fUnit.dataId;

        unit._force = fUnit.force;
        unit._intellect = fUnit.intellect;
        unit._hpCurrent = fUnit.hp;
        // Total HP is derived by dividing current HP by hpPercent, so the field is treated as the
        // fraction of total HP that remains.
        unit._hpTotal = (fUnit.hp / fUnit.hpPercent);
        unit._speed = fUnit.speed;

        // The caller passes 0 for own units and 180 for enemies.
        unit._rotate = rotate;
        unit._formation = new BattleFormation((int)fUnit.position.x, (int)fUnit.position.y);
        unit._rushType = fUnit.teamType;
        unit._gType = gType;
        unit._morale = fUnit.morale;
        unit._invisible = fUnit.isAmbush;
        unit._qLevel = fUnit.qLevel;

        unit._level = fUnit.level;
        unit._techLevel = fUnit.techLevel;

        // Boss data is attached only for a positive boss id that exists in the boss table.
        if (fUnit.bossId > 0)
        {
            WSBossInfo bossInfo = Game.getGame()._wsBossInfoContainer.GetPrototype(fUnit.bossId);

            if (bossInfo != null)
            {
                unit._bossInfo = bossInfo;
            }
        }

        // The morale cap is the morale of the general's active skill at the unit's qLevel. It
        // stays at its default if the prototype or the skill is missing.
        WSGeneralBaseInfo generalInfo = Game.getGame().GetGeneralPrototype(fUnit.dataId);

        if (generalInfo != null)
        {
            // Skills are looked up by both id and qLevel, so the same general can have different
            // caps at different levels.
            WSSkillInfo skillInfo = Game.getGame()._wsSkillInfoContainer.GetPrototype(generalInfo._activeSkill, fUnit.qLevel);

            if (skillInfo != null)
            {
                unit._moraleMax = skillInfo._morale;
            }
        }

        return unit;
    }

    /// <summary>
    /// 开始战斗
    /// </summary>
    private void StartBattle()
    {
        // Leaves the formation screen for the fight. It removes the non-forced guide, the panel
        // and the lightmap texture, settles any active forced guide, hands control to RPGManage,
        // stores the proving-fight flags and reports the stage id.
        UIGuideNoForceManage.DestroyInstance();

        // Object.Destroy takes effect only at the end of the frame, so _uiOperate._btnStart can
        // still be used below in this call.
        if (_uiOperate != null)
            Object.Destroy(_uiOperate.gameObject);

        // The texture was loaded once in Init and is not reloaded, so later entries get no
        // lightmap.
        if (_bakeTexture != null)
        {
            PGResouceManage.Instance.DestroyRes(_bakeTexture, 0f);
        }

        // Without an RPG manager nothing starts the fight, but the cleanup and the reporting below
        // still run.
        if (_RPGManageDelegate != null)
        {
            PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;

            //设置引导到指定位置
            if (guideManage.CheckCurGuide(WSGuideType.MISSION_BATTLE))
            {
                // The first-mission guide stays active: only its pointer is handed back from the
                // start button.
                UIGuideNewManage.ResetParent(_uiOperate._btnStart);
            }
            else if (guideManage.CheckCurGuide(WSGuideType.ARENA))
            {
                // The arena guide is reported and finished here, because starting the fight
                // completes it.
                UIGuideNewManage.ResetParent(_uiOperate._btnStart);
                guideManage.SendGuideFinish();
                guideManage.FinishCurGuide();
            }

            // From here on the fight is run by the RPG manager.
            _RPGManageDelegate.DirectStartBattle();
        }

        //记录探索战的剧情开关
        if (_battleType == BattleType.PVE_PROVING)
        {
            // Proving fights store player flags: a shared flag on the first fight, and a per-stage
            // flag when the stage formation guide applies.
            PlayerInfo playerInfo = Game.getGame()._playerInfo;

            //探索战第一次默认使用剧情跳过
            if (!PGPlayerData.GetBool(PGPlayerData.KEY_STAGE_PROVING))
            {
                // The shared flag is set only once. Later fights find it already true.
                PGPlayerData.SetBool(PGPlayerData.KEY_STAGE_PROVING, true);
            }

            // The per-stage key is the shared key followed by the stage id, so each proving stage
            // gets its own flag.
            if (playerInfo.CheckStageFormationGuide(Game.getGame()._battleInfo))
            {
                PGPlayerData.SetBool(PGPlayerData.KEY_STAGE_PROVING + Game.getGame()._battleInfo._stageId.ToString(), true);
            }
        }

        //打点
        GATransit.StartLevel(Game.getGame()._battleInfo._stageId.ToString());
    }
    #endregion
}
