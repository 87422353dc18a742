/*
 * Shows the fortune wheel ranking list, the player's own rank and a countdown to the reward time
 * that refreshes once per second.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIFortuneWheelRankPanel : MonoBehaviour, OWTableViewDelegate {
	public OWTableView _tabelView;
	public UIFortuneWheelRankCell _cellRank;
	public UILabel _labelCountdown;

	private long _deadlineTime;
	private List<ixteTro.FortuneWheelRankInfo> _infoList = new List<ixteTro.FortuneWheelRankInfo>();
	
	public void Close () {
		UIRootManage.DelChild (gameObject);
	}

	public void Init (ixteTro.FortuneWheelRankResponse info) {
		_infoList.Clear ();
		// Copies the response's role list, replacing any earlier entries.
		_infoList.AddRange (info.roleList.GetRange (0, info.roleList.Count));
		_deadlineTime = info.timeOfReward;

		// Cancelling first keeps repeated Init calls from stacking several timers.
		CancelInvoke ("UpdateTime");
		InvokeRepeating ("UpdateTime", 0f, 1f);
		// _cellRank shows the player's own order from the response.
		_cellRank.SetRank(info.roleOrder);
		_tabelView.Init (this);
		_tabelView.UpdateTable ();
	}

	private void UpdateTime () {
		// The remaining time is the deadline minus the game's current time tag, formatted as
		// milliseconds.
		long ts = _deadlineTime - Game.getGame().getTimeTag ();
		_labelCountdown. text = Language.Get ("奖励发放倒计时 {0}", Global.FormatMillisecondsToString (ts));
	}

	public OWTableViewCell ConfigCellAtTable (OWTableView table, int index) {
		if (index < _infoList.Count) {
			GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/FortuneWheel/UIFortuneWheelRankCell", ".prefab", typeof(GameObject), false);
			GameObject go = UIRootManage.AddChild (table._uiTable.gameObject, prefab);
			UIFortuneWheelRankCell cell = go.GetComponent<UIFortuneWheelRankCell> ();
			cell.SetView (_infoList[index]);
			return cell;
		}
		return null;
	}
}
