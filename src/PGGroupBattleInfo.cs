/*
 * Keeps a team battle's shared state: boss countdown, formation units, late response and loot
 * rolls. Each roll entry collects players' choices, stamps them with game time, and sorts them
 * newest first.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class PGGroupRollSelectInfo {
	public long _roleId = 0;
	public bool _isWant = false;
	public int _rollNumber = 0;
	public long _time = 0;
}

public class PGGroupRollInfo {
	public int _id = 0;
	public int _itemId = 0;
	public int _itemCount = 0;

	public List<PGGroupRollSelectInfo> _selectList = new List<PGGroupRollSelectInfo>();

	public void SortSelectList () {
		_selectList.Sort (SortSelect);
	}

	/// <summary>
	/// Compares b to a, which gives descending order: choices timed 100, 300 and 200 sort as 300,
	/// 200, 100.
	/// </summary>
	private int SortSelect (PGGroupRollSelectInfo a, PGGroupRollSelectInfo b) {
		return b._time.CompareTo (a._time);
	}

	public void AddSelect (long roleId, bool isWant, int rollNumber) {
		PGGroupRollSelectInfo info = new PGGroupRollSelectInfo ();
		info._roleId = roleId;
		info._isWant = isWant;
		info._rollNumber = rollNumber;
		// This time stamp is the sort key used by SortSelectList.
		info._time = Game.getGame().getTimeTag ();
		_selectList.Add (info);
	}
}

public class PGGroupBattleInfo {
	public int _bossCountDownTime;
	public List<ixteTro.GroupFormatUnit> _formatUnitList;
	public int _rollCountDown;
	public ixteTro.GroupBattleLateResponse _battleLateResp;
	public List<PGGroupRollInfo> _rollList = new List<PGGroupRollInfo>();

	/// <summary>
	/// Returns the first unit whose officerId matches, or null.
	/// </summary>
	public ixteTro.GroupFormatUnit FindFormatUnit (long officerId) {
		foreach (ixteTro.GroupFormatUnit unit in _formatUnitList) {
			if (unit.officerId == officerId) {
				return unit;
			}
		}
		return null;
	}

	public PGGroupRollInfo FindRollInfo (int id) {
		foreach (PGGroupRollInfo info in _rollList) {
			if (info._id == id) {
				return info;
			}
		}
		return null;
	}
}
