/*
 * Lists the items won from wheel spins and, once the opening effect finishes, shows a card panel
 * for each item whose general has a rank level of 4 or more, one after another. Each card panel
 * calls EffectPlayCallback again when it is done, and _index keeps the place where the scan
 * resumes.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UIFortuneWheelRewardCell : OWTableViewCell {
	public UISprite _background;
	public UISprite _icon;
	public UISprite _frame;
	public UILabel _name;

	public void Init (DropItem dt) {
		_background.atlas = dt._atlas;
		_icon.atlas = dt._atlas;
		_frame.atlas = dt._atlas;
		_background.spriteName = dt.background;
		_icon.spriteName = dt.icon;
		_frame.spriteName = dt.frame;
		// The cell shows only the count, as "x3".
		_name.text = Language.Get ("x{0}", dt.count);
	}
}

public class UIFortuneWheelRewards : MonoBehaviour, OWTableViewDelegate {
	public OWTableView _tableView;
	public SPLoopAni _effect;

	private List<DropItem> _infoList = new List<DropItem>();
	/// <summary>
	/// Index of the next item to check for a card panel.
	/// </summary>
	private int _index;

	private void Start () {
		_effect.Play (EffectPlayCallback);
	}

	private void EffectPlayCallback () {
		// With items ranked 2, 5 and 4 in that order, the first call shows the second item and
		// _index becomes 2; its callback shows the third and _index becomes 3; the next call finds
		// none.
		for (int i = _index; i < _infoList.Count; i++) {
			DropItem obj = _infoList[i];
			if (obj._generalInfo != null && (int)obj._generalInfo._rankLevel >= 4) {
				GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/public/UICardShowPanel", ".prefab", typeof(GameObject), false);
				GameObject go = UIRootManage.AddChild (UIRootManage.Instance._anchorCenter.gameObject, prefab);
				UICardShowPanel panel = go.GetComponent<UICardShowPanel> ();
				panel.init (obj._generalInfo, EffectPlayCallback);
				_index = i + 1;
				break;
			}
		}
	}

	public void Init (List<ixteTro.DropResult> drs) {
		// An empty result list returns before clearing, so the earlier items stay.
		if (drs.Count < 1) {
			return;
		}
		_infoList.Clear ();
		for (int i = 0; i < drs.Count; i++) {
			List<DropItem> list = Game.getGame().GetDropList(drs[i], true, true, true, false);
			_infoList.AddRange (list.GetRange (0, list.Count));
		}
		_tableView.Init (this);
		_tableView.UpdateTable ();
	}



	public OWTableViewCell ConfigCellAtTable (OWTableView table, int index) {
		if (index < _infoList.Count) {
			GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/FortuneWheel/UIFortuneWheelRewardCell", ".prefab", typeof(GameObject), false);
			GameObject go = UIRootManage.AddChild (table._uiTable.gameObject, prefab);
			UIFortuneWheelRewardCell cell = go.GetComponent<UIFortuneWheelRewardCell> ();
			cell.Init (_infoList[index]);
			return cell;
		}
		return null;
	}

	public void Close () {
		UIRootManage.DelChild (gameObject);
	}
}
