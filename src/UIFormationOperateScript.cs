/*
 * Runs the formation screen's button panel. Init shows or hides buttons by formation type and
 * starts a countdown. UpdateNavigation shows the tactic buttons allowed for the selected unit's
 * army type. Click handlers forward to the UIBattleFormation given to Init. The tactic buttons
 * keep one selected PgUIButtonSelect in _lastBtn, and _gID names the unit a tactic click changes,
 * so UpdateNavigation must run before such a click. Every handler does nothing until Init has set
 * the delegate.
 */
using UnityEngine;

public class UIFormationOperateScript : MonoBehaviour {

	public GameObject _btnClose;
	public UIButton _btnNormal;
	public UIButton _btnForward;
	public UIButton _btnLeft;
	public UIButton _btnRight;

	public UILabel _labelStart;
	public GameObject _btnStart;
	public GameObject _btnArmy;
	public GameObject _suggest;
	public UILabel _labelName;
	public UILabel _labelSuggest;
	public GameObject _objAuto;
	public UILabel _labelAuto;

	public UILabel _labelTimeLeft;

	private PgUIButtonSelect _lastBtn;
	
	private long _gID;
	private UIBattleFormation _delegate;

	private int _leftSeconds;

	public void Init(UIBattleFormation del, UIFormationType type, int leftSeconds = 0, bool isLeader = false)
	{
		// Hides all four tactic buttons and clears the selection, so they appear only after
		// UpdateNavigation.
		DisableAllNav();

		_delegate = del;
		// Only Boss formations hide the close button.
		if(type == UIFormationType.Boss)
		{
			_btnClose.SetActive(false);
		}
		else
		{
			_btnClose.SetActive(true);
		}
		// Start is hidden for JUST_SET and Arena, shown only to the leader for Boss, and shown for
		// every other type.
		if(type == UIFormationType.JUST_SET || type == UIFormationType.Arena)
		{
			_btnStart.SetActive(false);
		}
		else if(type == UIFormationType.Boss)
		{
			_btnStart.SetActive(isLeader);
		}
		else
		{
			_btnStart.SetActive(true);
		}

		// _btnArmy is only ever hidden here, so for the other types it keeps whatever state it
		// already had.
		if(type == UIFormationType.Explore || type == UIFormationType.Arena || type == UIFormationType.Boss)
		{
			_btnArmy.SetActive(false);
		}

		if(type == UIFormationType.Battle)
		{
			BattleType battleType = Game.getGame()._battleInfo._type;
			// The auto-formation button appears only for Battle formations whose current battle is
			// one of these four PVE types, and its label goes through Language.Get.
			if(battleType == BattleType.PVE_NORMAL || battleType == BattleType.PVE_PROVING || battleType == BattleType.PVE_SOCIETY_STAGE || battleType == BattleType.PVE_FIEF_NPC)
			{
				_objAuto.SetActive(true);
				_labelAuto.text = Language.Get ("一键布阵");
			}
			else
			{
				_objAuto.SetActive(false);
			}
		}
		else
		{
			_objAuto.SetActive(false);
		}

		_leftSeconds = leftSeconds;
		// Cancelling first keeps repeated Init calls from stacking timers. UpdateTime then runs at
		// once and every second: leftSeconds 3 shows 3, 2 and 1, then clears the label and stops
		// the timer on the next call.
		if(_leftSeconds > 0)
		{
			CancelInvoke("UpdateTime");
			InvokeRepeating("UpdateTime", 1, 1);
		}

		UpdateTime();
	}
	
	public void CloseClick()
	{
		if(_delegate != null)
			_delegate.CloseClick();
	}
	
	public void StartClick()
	{
		if(_delegate != null)
			_delegate.StartClick();	
	}	
	
	public void openArmy()
	{
		if(_delegate != null)
			_delegate.OpenArmySelect();
	}
	
	private void DisableAllNav()
	{
        if (_lastBtn != null)
		{
            _lastBtn.Select = false;
		}
        _btnNormal.gameObject.SetActive(false);
        _btnForward.gameObject.SetActive(false);
        _btnLeft.gameObject.SetActive(false);
        _btnRight.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// 更新可用的战术选择
	/// </summary>
	/// <param name="id">Identifier.</param>
	/// <param name="teamType">Team type.</param>
	public void UpdateNavigation(long id, ixteTro.TeamType teamType) {
		
		DisableAllNav();
		
		_gID = id;
		
		if(_delegate == null)
			return;
		
		ArmyType type = _delegate.GetUnitArmyType(_gID);

		// ARMY_TYPE_GONG shows no buttons. QIANG shows normal and forward, and QI shows all four,
		// each only if CheckAdvanceArmyOpen allows it. The unit's teamType picks which shown
		// button starts selected, falling back to normal.
		switch(type)
		{
		case ArmyType.ARMY_TYPE_GONG:
			break;
		case ArmyType.ARMY_TYPE_QIANG:
			if(Game.getGame()._playerInfo.CheckAdvanceArmyOpen(ArmyType.ARMY_TYPE_QIANG))
			{
				_btnNormal.gameObject.SetActive(true);
				_btnForward.gameObject.SetActive(true);
				GameObject gameObj = null;
				if(teamType == ixteTro.TeamType.advancedPike)
				{
					gameObj = _btnForward.gameObject;
				}
				else
				{
					gameObj = _btnNormal.gameObject;
				}
				UpdateBtnSelect(gameObj);
			}
			break;
		case ArmyType.ARMY_TYPE_QI:
			if(Game.getGame()._playerInfo.CheckAdvanceArmyOpen(ArmyType.ARMY_TYPE_QI))
			{
				_btnNormal.gameObject.SetActive(true);
				_btnForward.gameObject.SetActive(true);
				_btnLeft.gameObject.SetActive(true);
				_btnRight.gameObject.SetActive(true);
				GameObject gameObj = null;
				if(teamType == ixteTro.TeamType.leftAttack)
				{
					gameObj = _btnLeft.gameObject;
				}
				else if(teamType == ixteTro.TeamType.rightAttack)
				{
					gameObj = _btnRight.gameObject;
				}
				else if(teamType == ixteTro.TeamType.frontAttack)
				{
					gameObj = _btnForward.gameObject;
				}
				else
				{
					gameObj = _btnNormal.gameObject;
				}
				UpdateBtnSelect(gameObj);
			}
			break;
		}
	}

	private void UpdateBtnSelect(GameObject btn)
	{
		// Selects the new button before deselecting the old one and skips the deselect when both
		// are the same component, so reselecting keeps it selected. A button without
		// PgUIButtonSelect leaves the selection unchanged.
		PgUIButtonSelect cur = btn.GetComponent<PgUIButtonSelect>();
		if(cur != null)
		{
			cur.Select = true;
			if(_lastBtn != null)
			{
				if(_lastBtn != cur)
				{
					_lastBtn.Select = false;
				}
			}
			_lastBtn = cur;
		}
	}

	public void Normal()
	{
		if(_delegate != null)
		{
			UpdateBtnSelect(_btnNormal.gameObject);

			_delegate.UpdateNav(_gID, ixteTro.TeamType.common);

		}
	}
	
	public void RushForward()
	{
		if(_delegate != null)
		{
			// Forward maps to a different TeamType for each army type, for example ARMY_TYPE_QIANG
			// to advancedPike. Any other army type sends no update, but the button is still
			// selected.
			ArmyType type = _delegate.GetUnitArmyType(_gID);
			switch(type)
			{
			case ArmyType.ARMY_TYPE_GONG:
				_delegate.UpdateNav(_gID, ixteTro.TeamType.advancedArcher);
				break;
			case ArmyType.ARMY_TYPE_QIANG:
				_delegate.UpdateNav(_gID, ixteTro.TeamType.advancedPike);
				break;
			case ArmyType.ARMY_TYPE_QI:
				_delegate.UpdateNav(_gID, ixteTro.TeamType.frontAttack);
				break;
			}

			// While a drag guide is active, ResetParent is called on the pressed button and the
			// guide is ended.
			if(_delegate._guideDragInfo != null)
			{
				UIGuideNewManage.ResetParent(_btnForward.gameObject);
				_delegate.EndDragGuide();
			}

			UpdateBtnSelect(_btnForward.gameObject);
		}
	}
	
	public void RushLeft()
	{

		if(_delegate != null)
		{
			
			UpdateBtnSelect(_btnLeft.gameObject);
			_delegate.UpdateNav(_gID, ixteTro.TeamType.leftAttack);

			if(_delegate._guideDragInfo != null)
			{
				UIGuideNewManage.ResetParent(_btnLeft.gameObject);
				_delegate.EndDragGuide();
			}
		}
	}
	
	public void RushRight()
	{
		if(_delegate != null)
		{

			UpdateBtnSelect(_btnRight.gameObject);
			_delegate.UpdateNav(_gID, ixteTro.TeamType.rightAttack);

			if(_delegate._guideDragInfo != null)
			{
				UIGuideNewManage.ResetParent(_btnRight.gameObject);
				_delegate.EndDragGuide();
			}
		}
	}
	
	public void DisappearStart()
	{
	}

	public void ClickAuto()
	{
		if(_delegate != null)
		{
			_delegate.OneKeyFormation();
		}
	}

	private void UpdateTime()
	{
		// Counts down one per call; once it reaches zero, the label is emptied and the repeating
		// invoke is stopped.
		if(_leftSeconds > 0)
		{
			_labelTimeLeft.text = _leftSeconds.ToString();
			_leftSeconds --;
		}
		else
		{
			_labelTimeLeft.text = string.Empty;
			CancelInvoke("UpdateTime");
		}
	}
}
