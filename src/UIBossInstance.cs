/*
 * Builds a list of group instances, each followed by its stages, and shows instance rows and stage
 * rows with different prefabs. Picking a stage row highlights it, clears the previous highlight
 * and shows that stage's boss in the detail panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIBossInstance : UIBase, OWTableViewDelegate {
	public OWTableView _tableView;
	public UIBossDetail _bossPanel;

	private UIBossInstanceCell _lastCell;
	private ixteTro.BossInfo _boss;
	/// <summary>
	/// Holds WSGroupInstance and WSGroupStage objects in display order, for example instance A, its
	/// stages A1 and A2, then instance B.
	/// </summary>
	private List<object> _infoList = new List<object>();
	
	public void Close () {
		base.Close ();
		UIRootManage.DelChild (gameObject);
	}
	
	public void init (int tag, OnDelegateWithInt closeDel, RPGManage rpg, int arg) {
		InitBase (tag, closeDel);
		
		_infoList.Clear ();
		WSGroupInstanceContainer container = Game.getGame()._wsGroupInstanceContainer;
		for (int i = 0; i < container._prototypeList.Count; i++) {
			WSGroupInstance instance = container._prototypeList[i];
			_infoList.Add (instance);
			for (int j = 0; j < instance._stageList.Count; j++) {
				_infoList.Add (instance._stageList[j]);
			}
		}
		_tableView.Init (this);
		_tableView.UpdateTable ();

		_bossPanel.init ();
		// Clicks the second row on open; when the first instance has stages, that row is its first
		// stage.
		if (_tableView._cellList.Count > 1) {
			((UIBossInstanceCell)_tableView._cellList[1]).Click ();
		}
	}

	public OWTableViewCell ConfigCellAtTable (OWTableView table, int index) {
		if (index < _infoList.Count) {
			object info = _infoList[index];
			// The row kind is chosen by the runtime type name; other types get no cell.
			string nameStr = info.GetType ().ToString ();
			if (nameStr.Equals ("WSGroupInstance")) {
				GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Group/UIBossInstanceCell", ".prefab", typeof(GameObject), false);
				GameObject go = UIRootManage.AddChild (table._uiTable.gameObject, prefab);
				UIBossInstanceCell cell = go.GetComponent<UIBossInstanceCell> ();
				cell.UpdateInfo ((WSGroupInstance)info);
				return cell;
			}
			else if (nameStr.Equals ("WSGroupStage")) {
				GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Group/UIBossInstanceCell2", ".prefab", typeof(GameObject), false);
				GameObject go = UIRootManage.AddChild (table._uiTable.gameObject, prefab);
				UIBossInstanceCell cell = go.GetComponent<UIBossInstanceCell> ();
				cell.UpdateInfo((WSGroupStage)info, ChooseBossCallback);
				return cell;
			}
		}
		return null;
	}

	private void ChooseBossCallback (object objc) {
		GameObject obj = (GameObject)objc;
		UIBossInstanceCell cell = obj.GetComponent<UIBossInstanceCell> ();
		if (cell != null) {
			// Picking the already selected cell again does nothing, so no extra request is sent.
			if (cell == _lastCell) {
				return;
			}
			cell.SetSelected (true);
			if (_lastCell != null) {
				_lastCell.SetSelected (false);
			}
			_lastCell = cell;
			// Only the stage's boss id is filled in; uniqueId is set to 0.
			ixteTro.BossInfo b = new ixteTro.BossInfo ();
			b.id = cell._bossId;
			b.uniqueId = 0;
			_bossPanel.UpdateInfo (b);
			_boss = b;
		}
	}

	/// <summary>
	/// Re-sends the detail for the last chosen boss; does nothing before any choice has been made.
	/// </summary>
	public void UpdateInfo () {
		if (_boss != null) {
			_bossPanel.UpdateInfo (_boss);
		}
	}
}
