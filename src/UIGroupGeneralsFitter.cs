/*
 * Lets the player pick up to a set number of generals from the current battle list and returns the
 * chosen ids through a delegate. Init copies the incoming selection, trims the preview row to the
 * limit and fills both rows. Click toggles one general in _selectedIds and redraws the preview
 * row, and Sure hands the ids back and closes. The grid mirrors CurBattleGeneralList by position,
 * so grid slot i always shows general i of that list. EditForamt opens the army editor; when it
 * returns, the selection is cleared and both rows are rebuilt from the new list.
 */
using UnityEngine;
using System.Collections.Generic;
using ixteTro;

public class UIGroupGeneralsFitter : MonoBehaviour
{
	public GameObject _btnSure;
	public GameObject _btnEdit;
	public UILabel _labelTips;
	/// <summary>
	/// Grid slots for the battle list, matched to generals by position; slots past the list's
	/// length are hidden.
	/// </summary>
	public List<UISquareItem2> _suqares = new List<UISquareItem2>();
	/// <summary>
	/// Preview slots showing the chosen generals in selection order; Init removes any slots past
	/// the card limit.
	/// </summary>
	public List<UISquareItem2> _selectedSquares = new List<UISquareItem2>();

	OnDelegateWithLongList _delegate;

	/// <summary>
	/// Ids of the chosen generals; Click never lets their count exceed _cardLimit.
	/// </summary>
	List<long> _selectedIds = new List<long>();
	int _cardLimit = 3;
	public void Close()
	{
		UIRootManage.DelChild(gameObject);
	}

	public void Init(List<long> selList, int limit, OnDelegateWithLongList del)
	{
		_selectedIds.Clear();
		// Copies the caller's ids rather than keeping its list, so toggles here leave the caller's
		// list untouched until Sure.
		_selectedIds.AddRange(selList.GetRange(0, selList.Count));

		_cardLimit = limit;
		_delegate = del;
		WSUITools.GetOrAddUIButtonMessage(_btnSure, gameObject, "Sure");
		WSUITools.GetOrAddUIButtonMessage(_btnEdit, gameObject, "EditForamt");

		_labelTips.text = Language.Get("请从你的上阵武将列表中选择{0}名武将", limit);

		// With a limit of 3 and five preview slots, slots 3 and 4 are hidden and dropped from
		// _selectedSquares, so SetSelectedList never fills them.
		if(_selectedSquares.Count > limit)
		{
			List<UISquareItem2> list = new List<UISquareItem2>();
			for(int i = limit; i < _selectedSquares.Count; i ++)
			{
				list.Add(_selectedSquares[i]);
			}
			_selectedSquares.RemoveRange(limit, _selectedSquares.Count - limit);
			for(int i = 0; i < list.Count; i ++)
			{
				NGUITools.SetActive(list[i].gameObject, false);
			}
			list.Clear();
		}
		// SetSquareList reads _selectedIds, so the tick marks in the grid match the copied
		// selection.
		SetSquareList();
		SetSelectedList(_selectedIds);
	}

	void Click(GameObject sender)
	{
		UISquareItem2 item = sender.GetComponent<UISquareItem2>();
		if(item == null)
		{
			return;
		}

		// The grid position equals the position in the battle list, because SetSquareList fills
		// the grid in that order.
		int index = _suqares.IndexOf(item);

		PlayerInfo info = Game.getGame()._playerInfo;
		List<GeneralInfo> list = info.CurBattleGeneralList();
		GeneralInfo generalInfo = list[index];

		if(_selectedIds.Contains(generalInfo._gID))
		{
			_selectedIds.Remove(generalInfo._gID);
			NGUITools.SetActive(item._sign, false);
		}
		else
		{
			// Adding is refused silently once the limit is reached; removing is always allowed.
			if(_selectedIds.Count >= _cardLimit)
			{
				return;
			}
			_selectedIds.Add(generalInfo._gID);
			NGUITools.SetActive(item._sign, true);
		}
		SetSelectedList(_selectedIds);
	}

	void SetSquareList()
	{
		PlayerInfo info = Game.getGame()._playerInfo;
		List<GeneralInfo> list = info.CurBattleGeneralList();
		for(int i = 0; i < _suqares.Count; i ++)
		{
			UISquareItem2 item = _suqares[i];
			if(list.Count > i)
			{
				NGUITools.SetActive(item.gameObject, true);
				GeneralInfo generalInfo = list[i];
				item._background.spriteName = Global.GetIconBackground(generalInfo._rankLevel);
				item._frame.spriteName = Global.GetIconFrame(generalInfo._rankLevel);
				item._icon.spriteName = Game.getGame().GetIconNameWithIconId(generalInfo._baseGeneralID);
				Global.SetStar(item._star, generalInfo._star, 0);
				item._label.text = generalInfo.Lv.ToString();
				// The tick mark shows whether this general is already chosen.
				NGUITools.SetActive(item._sign, _selectedIds.Contains(generalInfo._gID));
			}
			else
			{
				NGUITools.SetActive(item.gameObject, false);
			}
			
			// Routes each slot's click to this panel's Click, which finds the slot from the
			// sender.
			WSUITools.GetOrAddUIButtonMessage(item.gameObject, gameObject, "Click");
		}
	}

	/// <summary>
	/// Fills preview slot i with the general whose id is list[i]. For ids [7, 9] and three slots,
	/// slots 0 and 1 show generals, and slot 2 hides its icon art and shows only its sign.
	/// </summary>
	void SetSelectedList(List<long> list)
	{
		PlayerInfo info = Game.getGame()._playerInfo;
		for(int i = 0; i < _selectedSquares.Count; i ++)
		{
			UISquareItem2 item = _selectedSquares[i];
			if(list.Count > i)
			{
				item._background.enabled = true;
				item._frame.enabled = true;
				item._icon.enabled = true;
				NGUITools.SetActive(item._star, true);
				NGUITools.SetActive(item._sign, false);
				NGUITools.SetActive(item._label.transform.parent.gameObject, true);
				GeneralInfo generalInfo = info.GetGeneralWithGID(list[i]);
				item._background.spriteName = Global.GetIconBackground(generalInfo._rankLevel);
				item._frame.spriteName = Global.GetIconFrame(generalInfo._rankLevel);
				item._icon.spriteName = Game.getGame().GetIconNameWithIconId(generalInfo._baseGeneralID);
				item._label.text = generalInfo.Lv.ToString();
				Global.SetStar(item._star, generalInfo._star, 0);
			}
			else
			{
				item._background.enabled = false;
				item._frame.enabled = false;
				item._icon.enabled = false;
				NGUITools.SetActive(item._star, false);
				NGUITools.SetActive(item._sign, true);
				NGUITools.SetActive(item._label.transform.parent.gameObject, false);
			}
		}
	}

	void Sure()
	{
		// An empty selection is rejected with a message, and the panel stays open.
		if(_selectedIds.Count < 1)
		{
			WSMessageDlg.DoModal(Language.Get("至少选择一名武将"), true);
			return;
		}
		if(_delegate != null)
		{
			// Passes the internal list itself; UIGroupPanel's FitterCallback copies it before this
			// panel is removed.
			_delegate(_selectedIds);
		}
		Close();
	}

	void EditForamt()
	{
		GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Army/UI_Army_Select", ".prefab", typeof(GameObject));
		// The army editor is added under this panel's parent, not under the panel.
		UIArmySelect armySelect = UIRootManage.AddChild(transform.parent.gameObject, obj, null, UIRootManage.UIType.UI_TYPE_DEFAULT_MAX).GetComponent<UIArmySelect>();
		armySelect.Init(EditForamtCallback);
	}

	void EditForamtCallback()
	{
		Game.getGame().SendTeamChange();
		_selectedIds.Clear();
		SetSquareList();
		SetSelectedList(_selectedIds);
	}
	
}
