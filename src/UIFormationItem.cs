/*
 * Manages a grid of formation slot objects and the unit models placed on them, for the player's
 * side, an enemy side or a single guide unit. Init parses the slots from a parent's children and
 * stores the camera and delegates, so it must run before anything else. Each Show or ShowGuide
 * disables pooled models, rebuilds the unit list, takes a model per unit from GetModel, then
 * UpdateFormation snaps every model onto its slot. Input runs OnDown or OnHitDown to select a
 * unit, OnDrag to move it, then OnUp to drop it on the nearest free slot and report the move to
 * the UIBattleFormation delegate.
 */
using System.Collections.Generic;
using UnityEngine;
using ixteTro;

public class UIFormationItem
{
	private Camera _camera;
	/// <summary>
	/// Invoked with the _unitGid of the unit that OnDown or OnHitDown selects.
	/// </summary>
	private OnDelegateWithLong _clickCallback;
    /// <summary>
    /// Set false by the enemy Show and true by the own-side Show; ShowGuide leaves it as it was.
    /// Only enemy positions get the centre-column adjustment in UpdateFormation.
    /// </summary>
    private bool _isMySide;
	private UIBattleFormation _formationDelegate;
	//私有变量
    private List<FormatBox> _boxList = new List<FormatBox>();
    public List<FormatUnit> _unitList = new List<FormatUnit>();
    /// <summary>
    /// Pool of models: CleanAll only disables them, and GetModel hands a disabled one back out when
    /// its path matches.
    /// </summary>
    private List<FormatModel> _modelList = new List<FormatModel>();

    /// <summary>
    /// Slot objects under parent must be named as InitFormation expects, or parsing throws.
    /// </summary>
    public void Init(GameObject parent, Camera camera, OnDelegateWithLong del, UIBattleFormation fdel)
    {
        _camera = camera;
        InitFormation(parent);
		_clickCallback = del;
		_formationDelegate = fdel;
    }
	
	/// <summary>
	/// Builds enemy units from NPC prototypes looked up by _generalID. Their names are red, and
	/// they get isOwn false, so new labels are scaled to 0.7.
	/// </summary>
	public void Show(List<WSStageUnitInfo> enemyList, FormatModelTitleType titleType  = FormatModelTitleType.NAME)
    {
        CleanAll();

        _isMySide = false;
        foreach (WSStageUnitInfo npc in enemyList)
        {
            WSGeneralNpcInfo generalNpc = Game.getGame()._wsGeneralNpcContainer.GetPrototype(npc._generalID);
            FormatUnit unit = new FormatUnit();
            unit._unitGid = npc._id;
            unit._unitID = generalNpc._id;
            unit._name = generalNpc._name + Global.GetGeneralsNameSuffix(generalNpc._npcQualityLevel);
            unit._formation = new BattleFormation(npc._formation._x, npc._formation._y);
            unit._goPath = generalNpc._model;

            unit._model = GetModel(unit._goPath, generalNpc._armyType, generalNpc._name, titleType, false);
            if (null != unit._model._label)
            {
                UI3DLabel label = unit._model._label.GetComponentInChildren<UI3DLabel>();
                label._label.text = unit._name;
                label._label.color = Color.red;

                //兵种类型和名称
                label._typeBg.spriteName = Global.GetArmyTypeSpriteName(generalNpc._npcQualityLevel);
                label._typeLb.text = Global.GetArmyTypeName(generalNpc._armyType);
            }
            unit._model.UpdateArrow(npc._teamType);
            // Turns each enemy model 180 degrees about the vertical axis, reversing its facing
            // relative to own-side units.
            unit._model._myTransform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
            unit._select = false;
            _unitList.Add(unit);
        }

        UpdateFormation();
    }//end Show

	/// <summary>
	/// Hides the active mark and the suggestion before rebuilding, because no unit is selected
	/// after a rebuild.
	/// </summary>
	public void Show(List<MyFormationUnit> ownList)
    {
        CleanAll();
        _isMySide = true;

		_formationDelegate.UpdateActiveMarkState(false,Vector3.zero);
        _formationDelegate.SetSuggestActive(false);
        foreach (MyFormationUnit card in ownList)
        {
            FormatUnit unit = new FormatUnit();
            unit._unitGid = card._gId;
            unit._unitID = card._baseGeneralInfo._id;
            unit._name = card.Name;
            unit._formation = new BattleFormation(card._posX, card._posY);
            unit._goPath = card._baseGeneralInfo._model;
            FormatModelTitleType titleType = FormatModelTitleType.NAME;
            // Cards flagged _showHpMorale get the HP and morale title prefab, and the rest get the
            // plain 3D name label; the two label types are read in different ways below.
            if (card._showHpMorale)
            {
                titleType = FormatModelTitleType.HP_AND_MORALE;
                
            }
            unit._model = GetModel(unit._goPath, card._baseGeneralInfo._armyType, unit._name, titleType);
            if (card._showHpMorale)
            {

                // The HP title component sits on the label root, unlike UI3DLabel, which is looked
                // up in children.
                UIProgressHp label = unit._model._label.GetComponent<UIProgressHp>();
                if (label != null)
                {
                    label.Init(null, card._level, BattleGeneralType.BATTLE_GENERAL_SELF, Global.GetGeneralHpBackground(card._qLevel));

                    string strNameColor = Global.GetColorByQualityLevel(card._qLevel);
                    // The bracketed colour code is NGUI inline colour markup that tints the name
                    // by quality level.
                    label._label.text = "[" + strNameColor + "]" + unit._name;
                    label._typeBg.spriteName = Global.GetArmyTypeSpriteName(card._qLevel);
                    label._typeLb.text = Global.GetArmyTypeName(card._baseGeneralInfo._armyType);

                    // Both values are fractions from 0 to 1: NGUI slider value and Unity
                    // fillAmount use that range.
                    label._slider.value = card._hpPercent;
                    label._morale.fillAmount = card._moralePercent;
                }
            }
            else
            {
                UI3DLabel label = unit._model._label.GetComponentInChildren<UI3DLabel>();
                if (label != null)
                {
                    string strNameColor = Global.GetColorByQualityLevel(card._qLevel);
					label._label.text = "[" + strNameColor + "]" + unit._name;
                    //兵种类型和名称
                    label._typeBg.spriteName = Global.GetArmyTypeSpriteName(card._qLevel);
                    label._typeLb.text = Global.GetArmyTypeName(card._baseGeneralInfo._armyType);
                }
                else
                {
                    Debuger.LogWarning("lable == null");
                }
            }

            unit._model.UpdateArrow(card._rushType);

            unit._select = false;
            // Rush type, level, quality and base info are kept so that Name, SetSuggest and the
            // guide checks in OnDown and OnHitDown can read them later.
            unit._rushType = card._rushType;
            unit._level = card._level;
            unit._qLevel = card._qLevel;
            unit._baseGeneralInfo = card._baseGeneralInfo;
            _unitList.Add(unit);
        }

        UpdateFormation();
    }//end Show
	
	/// <summary>
	/// Shows one tutorial unit with a fixed gid of 1 and no title label. Because _baseGeneralInfo
	/// stays null, OnDown and OnHitDown refuse to select it while the MISSION_BATTLE guide is
	/// current.
	/// </summary>
	public void ShowGuide(ArmyType armyType,Vector2 pos, ixteTro.TeamType rushType)
	{
        CleanAll();

        FormatUnit unit = new FormatUnit();
		unit._unitGid = 1;
        unit._unitID = 1;
        unit._name = Global.GetNameByArmyType(armyType);
        // The casts truncate toward zero, so a position of (2.9, 1.2) becomes cell (2, 1).
        unit._formation = new BattleFormation((int)pos.x, (int)pos.y);
		
		// Army types other than the three below keep an empty path.
		string path = string.Empty;
		if(armyType == ArmyType.ARMY_TYPE_GONG)
		{
			path = "/package_Army_gongbing/Prefab/gongbingFormat";
		}
		else if(armyType == ArmyType.ARMY_TYPE_QI)
		{
			path = "/package_Army_qibing/Prefab/qibingFormat";
		}
		else if(armyType == ArmyType.ARMY_TYPE_QIANG)
		{
			path = "/package_Army_qiangbing/Prefab/qiangbingFormat";
		}
        unit._goPath = path;

        unit._model = GetModel(unit._goPath, armyType,unit._name,FormatModelTitleType.NULL);

        unit._model.UpdateArrow(rushType);

        unit._select = false;
        unit._rushType = rushType;
        _unitList.Add(unit);

        UpdateFormation();
	}
	
    /// <summary>
    /// Slots are kept. Models are disabled for reuse instead of destroyed.
    /// </summary>
    public void CleanAll()
    {
        ResetModels();
        _unitList.Clear();
    }

    /// <summary>
    /// Only the first unit with a matching gid is changed; an unknown id changes nothing.
    /// </summary>
    public void UpdateArrow(long id, TeamType type)
    {
        foreach (FormatUnit unit in _unitList)
        {
	        if (unit._unitGid == id)
            {
	            unit._model.UpdateArrow(type);
                unit._rushType = type;
	            break;
	        }
        }
    }
	
    /// <summary>
    /// Drops the selected unit onto the nearest slot that is empty or already its own. Its own slot
    /// always qualifies, so a match exists while its cell names a real slot. For example, a model
    /// dragged near an occupied slot (2,1) lands in the next closest free slot, such as (2,0). With
    /// nothing selected, only the reset and re-snap run.
    /// </summary>
    public void OnUp(Vector3 p)
    {
        foreach (FormatUnit unit in _unitList)
        {
            if (unit._select)
            {
                FormatBox match = null;
                float dis = float.MaxValue;
                foreach (FormatBox b in _boxList)
                {
                    // Squared distance keeps the same ordering as true distance without a square
                    // root.
                    float d = (b._go.transform.position - unit._model._myTransform.position).sqrMagnitude;
                    if (d < dis)
                    {
                        // Occupancy is checked only for slots nearer than the current best, which
                        // saves lookups for farther slots.
                        FormatUnit occupant = GetFormatUnit(b._formation);
                        if (occupant == null || occupant == unit)
                        {
                            dis = d;
                            match = b;
                        }
                    }
                }
                // During a guided drag, the drop point is ignored: the unit goes to the guide's
                // target cell, no position change is reported, and the next guide step and an
                // analytics step follow.
                if (_formationDelegate._guideDragInfo != null)
                {
                    BattleFormation formation = new BattleFormation();
                    formation._x = (int)_formationDelegate._guideDragInfo._targetPos.x;
                    formation._y = (int)_formationDelegate._guideDragInfo._targetPos.y;
                    unit._formation = formation;
                    _formationDelegate.StartTeamTypeGuide();
                    StepAnalytics.Instance.UserLostPoint(StepAnalytics.TiroStep.FirstMoveModelInFormation);

                }
                else
                {
                    // Dropping a unit back on its own slot reports nothing to the delegate.
                    if (unit._formation._x != match._formation._x || unit._formation._y != match._formation._y)
                    {
						_formationDelegate.notifyCardPosChange(unit._unitGid, match._formation);
                    }
                    unit._formation = match._formation;
                }
				_formationDelegate.UpdateActiveMarkState(true,GetFormatBox(unit._formation).transform.position);
                _formationDelegate.SetSuggestActive(false);
                break;
            }
        }
        ResetClick();
        UpdateFormation();
    }
	
    /// <summary>
    /// Selects the first unit whose model lies within a squared distance of 0.8 of p, about 0.89
    /// units. For example, an offset of (0.5, 0, 0.6) gives 0.61, so that unit is selected.
    /// </summary>
    public void OnDown(Vector3 p)
    {
        foreach (FormatUnit unit in _unitList)
        {
            float d = (p - unit._model._myTransform.position).sqrMagnitude;
            if (d < 0.8f)
            {
                PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;
                // While the MISSION_BATTLE guide is current, only units with qiang-type base info
                // can be picked. The early return also skips the final UpdateFormation.
                if (guideManage.CheckCurGuide(WSGuideType.MISSION_BATTLE)
                    && (unit._baseGeneralInfo == null || unit._baseGeneralInfo._armyType != ArmyType.ARMY_TYPE_QIANG))
                {
                    return;
                }
                unit._select = true;
				_formationDelegate.UpdateActiveMarkState(true,GetFormatBox(unit._formation).transform.position);
                if (_clickCallback != null)
                    _clickCallback(unit._unitGid);
                break;
            }
        }
        UpdateFormation();
    }
	
	/// <summary>
	/// Picks by raycast from a screen point, so the collider hit must belong to the model's own
	/// GameObject. Unlike OnDown, this also shows the suggestion panel for the unit.
	/// </summary>
	public void OnHitDown(Vector2 hitPos)
    {
		Ray ray = _camera.ScreenPointToRay(hitPos);
		RaycastHit hitInfo;
		if (Physics.Raycast(ray, out hitInfo))
		{
			GameObject hitModelGo = hitInfo.collider.gameObject;
			
			foreach (FormatUnit unit in _unitList)
			{
				if (hitModelGo == unit._model.gameObject)
				{
					//some guide is active.need block it.
					PGGuideManage guideManage = Game.getGame()._playerInfo._guideManage;
					if (guideManage.CheckCurGuide(WSGuideType.MISSION_BATTLE)
						&& (unit._baseGeneralInfo == null || unit._baseGeneralInfo._armyType != ArmyType.ARMY_TYPE_QIANG))
					{
						return;
					}
					unit._select = true;
					_formationDelegate.UpdateActiveMarkState(true,GetFormatBox(unit._formation).transform.position);
					_formationDelegate.SetSuggestActive(true);

					_formationDelegate.SetSuggest(unit);

					if (_clickCallback != null)
						_clickCallback(unit._unitGid);
					break;
				}
			}
		}
        UpdateFormation();
	}
	
    /// <summary>
    /// Moves the selected model to p, raised by 0.6, and hides the mark. Nothing snaps to a slot
    /// until OnUp.
    /// </summary>
    public void OnDrag(Vector3 p)
    {
        foreach (FormatUnit unit in _unitList)
        {
            if (unit._select)
            {
                unit._model._myTransform.position = p + new Vector3(0, 0.6f, 0);
                _formationDelegate.UpdateActiveMarkState(false,Vector3.zero);
                break;
            }
        }
    }

    private void ResetClick()
    {
        foreach (FormatUnit unit in _unitList)
        {
            unit._select = false;
        }
    }

    /// <summary>
    /// Snaps every model to its slot. A selected model is then raised 0.5 and tinted, and the mark
    /// is placed before the raise, so it stays at slot height.
    /// </summary>
    private void UpdateFormation()
    {
        foreach (FormatUnit unit in _unitList)
        {
            unit._model._myTransform.position = GetFormatBox(unit._formation).transform.position;

            if(!_isMySide)
            {
                if(_formationDelegate.NeedEnemyPosAdjust())
                {
                    Config config = Game.getGame()._config;
                    // Shifts enemy units in the two middle columns half a column spacing toward
                    // the centre. For example, with maxX 6 the columns are 2 and 3: column 3 moves
                    // back by e/2 and column 2 forward by e/2, so both end midway between the two.
                    if (unit._formation._x == config._battleFormationMaxX / 2 
                        || unit._formation._x == config._battleFormationMaxX / 2 - 1)
                    {
                        // Row 0 slots are used only to measure column spacing, so the spacing is
                        // taken as the same on every row.
                        Vector3 p0 = GetFormatBox(new BattleFormation(config._battleFormationMaxX / 2 - 1, 0)).transform.position;
                        Vector3 p1 = GetFormatBox(new BattleFormation(config._battleFormationMaxX / 2, 0)).transform.position;
                        Vector3 e = p1 - p0;

                        if (unit._formation._x == config._battleFormationMaxX / 2)
                        {
                            unit._model._myTransform.position -= e / 2;
                        }
                        else
                        {
                            unit._model._myTransform.position += e / 2;
                        }
                    }
                }//end if(needEnemyPosAdjust())
                
            }

            if (unit._select)
            {
				_formationDelegate.UpdateActiveMarkState(true,unit._model._myTransform.position);
                //选中模型比平时往上偏移0.5f
                unit._model._myTransform.position += new Vector3(0, 0.5f, 0);

                unit._model.SetModelColor();
            }
            else
            {
                unit._model.ResetModelColor();
            }
        }
    }//end void UpdateFormation()

	/// <summary>
	/// Moves every unit with this gid straight onto its new slot. There is no delegate
	/// notification, selection raise or enemy centring here.
	/// </summary>
	public void UpdateFormatUnit(long cardId,BattleFormation pos)
	{
		foreach (FormatUnit unit in _unitList)
		{
			if (unit._unitGid == cardId)
			{
				unit._formation = pos;
				unit._model._myTransform.position = GetFormatBox(unit._formation).transform.position;
			}
		}
	}
	
    /// <summary>
    /// Child names carry the x digit at index 0 and the y digit at index 2, so "3_1" gives cell
    /// (3,1). Only single digits work: a name shorter than three characters or a non-digit there
    /// throws.
    /// </summary>
    private void InitFormation(GameObject parent)
    {
        int count = parent.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            Transform child = parent.transform.GetChild(i);
            string name = child.gameObject.name;
            char[] cArray = name.ToCharArray();
            char cX = cArray[0];
            char cY = cArray[2];
            int x = int.Parse(cX + "");
            int y = int.Parse(cY + "");
            FormatBox box = new FormatBox();
            box._go = child.gameObject;
            box._formation = new BattleFormation(x, y);
            _boxList.Add(box);
        }
    }//end private void InitFormation(GameObject parent)

    /// <summary>
    /// Returns null when no slot matches. Callers read .transform directly, so every unit's cell
    /// must name an existing slot.
    /// </summary>
    private GameObject GetFormatBox(BattleFormation formation)
    {
        foreach (FormatBox b in _boxList)
        {
            if (b._formation.Compare(formation))
            {
                return b._go;
            }
        }
        return null;
    }

    private FormatUnit GetFormatUnit(BattleFormation formation)
    {
        foreach (FormatUnit unit in _unitList)
        {
            if (unit._formation.Compare(formation))
            {
                return unit;
            }
        }
        return null;
    }

    private void ResetModels()
    {
        foreach (FormatModel m in _modelList)
        {
            m.Enabled = false;
        }
    }

    /// <summary>
    /// Reuses a disabled pooled model with the same path, or else creates a GameObject named after
    /// the unit and initialises it with the path and side. A reused model is not initialised again,
    /// so it keeps the side it was created with.
    /// </summary>
    private FormatModel GetModel(string goPath, ArmyType at, string name, FormatModelTitleType titleType,bool isOwn = true)
    {
        FormatModel formatModel = null;
        foreach (FormatModel m in _modelList)
        {
            if (m.Enabled == false && m._goPath == goPath)
            {
                formatModel = m;
                break;
            }
        }
        if (formatModel == null)
        {
            formatModel = new GameObject(){name = name}.AddComponent<FormatModel>();

            formatModel.Init(goPath, isOwn);
            _modelList.Add(formatModel);
        }

        if (null != formatModel._label)
        {
            // Detroy old label gameobject.
            GameObject.Destroy(formatModel._label);
        }

        //在模型上面添加名字和兵种，根据战斗显示类型来添加
        if (titleType != FormatModelTitleType.NULL)
        {
            if(FormatModelTitleType.HP_AND_MORALE == titleType)
            {
                GameObject originalLabel = (GameObject)PGResouceManage.Instance.InstantiateRes
                    ("/package_UI/Formation/UIFormationTitle", ".prefab", typeof(GameObject),false);
                // Both label kinds sit 6.5 units above the model.
                formatModel._label = UIRootManage.AddChild(formatModel.gameObject, originalLabel, null);
                formatModel._label.transform.localPosition = new Vector3(0, 6.5f, 0);
                formatModel._label.transform.localScale = Vector3.one;


            }
            else
            {
                GameObject originalLabel = (GameObject)PGResouceManage.Instance.InstantiateRes
                    ("/package_UI/3D/UI3DLabel", ".prefab", typeof(GameObject),false);
                formatModel._label = UIRootManage.AddChild(formatModel.gameObject, originalLabel, null);
                // The 3D label takes the model's layer, so it renders with the same camera culling
                // as the model.
                NGUITools.SetLayer(formatModel._label, formatModel.gameObject.layer);
                formatModel._label.transform.localPosition = new Vector3(0, 6.5f, 0);
                if (isOwn)
                {
                    formatModel._label.transform.localScale = Vector3.one;
                }
                else
                {
                    formatModel._label.transform.localScale = Vector3.one * 0.7f;
                }
			    UI3DLabel label = formatModel._label.GetComponent<UI3DLabel>();
				label._label.effectStyle = UILabel.Effect.Shadow;//标题阴影
            }
            UI3DControl uiCtrl = formatModel._label.GetComponentInChildren<UI3DControl>();
            if (uiCtrl != null)
            {
                uiCtrl._targetCamera = _camera;
            }
        }
        
        // Marking the model in use stops a later GetModel call in the same Show from handing it
        // out again.
        formatModel.Enabled = true;
        return formatModel;
    }//end GetModel

	/// <summary>
	/// Public lookup by raw coordinates; returns null when no slot has them.
	/// </summary>
	public GameObject GetBox(int x,int y)
	{
		foreach(FormatBox box in _boxList)
		{
			if(box._formation._x == x && box._formation._y == y)
			{
				return box._go;
			}
		}
		
		return null;
	}

    /// <summary>
    /// Checks every pooled model, disabled ones included, for finished model and arrow loading. An
    /// empty pool counts as finished.
    /// </summary>
    public bool IsLoadFinish()
    {
        foreach (FormatModel m in _modelList)
        {
            if (m._loadModelFinish == false || m._loadArrowFinish == false)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Scales every pooled model that already has its _go, disabled ones included. Models created
    /// later are not scaled by this call.
    /// </summary>
    public void SetModelScale(float scaleValue)
    {
        foreach (FormatModel m in _modelList)
        {
            if(m._go != null)
            {
                m._go.transform.localScale = Vector3.one * scaleValue;
            }
        }
    }
}//end class UIFormationItem
