/*
 * Holds the client's view of the player's current team: team and boss ids, captain flag, member
 * list, wild boss list and battle state. The member and wild boss lists are replaced or patched
 * from server lists, and InitData must run after _bossId is set to resolve the boss prototype.
 */
using System.Collections.Generic;
using System;

public class PGGroup {
	public int _groupId = 0;
	private bool _isCaptain = false;	// 放到队伍列表，就设置是否就是队长
	private List<ixteTro.GroupMemberInfo> _memberList = new List<ixteTro.GroupMemberInfo>();
	private List<PGWildBoss> _wildBossList = new List<PGWildBoss>();
	public int _bossId = 0;
	public WSBossInfo _bossInfo;
	public PGGroupBattleInfo _groupBattleInfo = new PGGroupBattleInfo ();

	/// <summary>
	/// Returns false whenever _groupId is below 1, so the captain flag only counts while a team
	/// exists.
	/// </summary>
	public bool isMeLeader () {
		if (_groupId < 1) {
			return false;
		}
		return _isCaptain;
	}

	public void SetLeader (bool b) {
		_isCaptain = b;
	}

	public void SetMemberList (List<ixteTro.GroupMemberInfo> list) {
		_memberList.Clear ();
		// GetRange copies the incoming entries, so later changes to the caller's list do not reach
		// _memberList.
		_memberList.AddRange (list.GetRange (0, list.Count));
	}

	public ixteTro.RoleCardInfo GetMemberInfo (long roleId) {
		for (int i = 0; i < _memberList.Count; i++) {
			ixteTro.GroupMemberInfo obj = _memberList[i];
			if (obj.roleInfo.roleId == roleId) {
				return obj.roleInfo;
			}
		}
		return null;
	}
	
	public List<PGWildBoss> GetWildBossList () {
		return _wildBossList;
	}
	
	private PGWildBoss GetWildBoss (int uniqueId) {
		for (int i = 0; i < _wildBossList.Count; i++) {
			PGWildBoss obj = _wildBossList[i];
			if (obj._info.boss.uniqueId == uniqueId) {
				return obj;
			}
		}
		return null;
	}
	
	/// <summary>
	/// An entry whose uniqueId is already listed replaces the old one and moves to the end: [A1,
	/// B2] plus [A1'] gives [B2, A1'].
	/// </summary>
	public void AddWildBoss (List<ixteTro.WildBossInfo> list) {
		for (int i = 0; i < list.Count; i++) {
			ixteTro.WildBossInfo obj = list[i];
			PGWildBoss listedBoss = GetWildBoss(obj.boss.uniqueId);
			if (listedBoss != null) {
				_wildBossList.Remove(listedBoss);
			}
			PGWildBoss wildBoss = new PGWildBoss (obj);
			_wildBossList.Add(wildBoss);
		}
	}
	
	public void RemoveWildBoss (List<ixteTro.WildBossInfo> list) {
		for (int i = 0; i < list.Count; i++) {
			ixteTro.WildBossInfo obj = list[i];
			PGWildBoss wildBoss = GetWildBoss(obj.boss.uniqueId);
			if (wildBoss != null) {
				_wildBossList.Remove (wildBoss);
			}
		}
	}

	public void InitData () {
		if (_bossId > 0) {
			WSBossInfoContainer bosscontainer = Game.getGame()._wsBossInfoContainer;
			_bossInfo = bosscontainer.GetPrototype(_bossId);
		}
	}
}
