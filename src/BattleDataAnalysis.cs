/*
 * Collects per-player damage statistics for a battle through one shared instance. An Init method
 * must run first: it sets the battle type, clears earlier entries and registers each card under
 * its owner's entry. Damage calls are then forwarded to every entry, and SortRoleList orders
 * entries and cards for display.
 */
using System.Collections.Generic;
using UnityEngine;

public class BattleDataAnalysis
{
	public BattleDataAnalysisType _type;
	public List<BattleDataAnalysisInfo> _roleList = new List<BattleDataAnalysisInfo>();

	private BattleDataAnalysis() { }
	private static BattleDataAnalysis _instance = null;
	/// <summary>
	/// Created on first call; later calls return the same object, so data stays until an Init
	/// method clears it.
	/// </summary>
	public static BattleDataAnalysis GetInstance() {
		if(_instance == null){
			_instance = new BattleDataAnalysis();
		}
		return _instance;
	}

	//军团boss战初始化
	public void InitGroupBoss(List<ixteTro.GroupFormatUnit> unitList){
		_type = BattleDataAnalysisType.Team_War;
		_roleList.Clear();
		PGGroup group = Game.getGame()._playerInfo._group;
		foreach(ixteTro.GroupFormatUnit unit in unitList){
			// Units sharing a roleId merge into one entry, so a member with three cards gets one
			// entry with three cards.
			BattleDataAnalysisInfo roleInfo = FindRoleInfo(unit.roleId);
			if(roleInfo == null){
				roleInfo = new BattleDataAnalysisInfo();
				roleInfo._roleId = unit.roleId;
				roleInfo._roleInfo = group.GetMemberInfo(unit.roleId);
				_roleList.Add(roleInfo);
			}
			roleInfo.AddCardInfo(unit.officerId, unit.dataId, unit.cardLevel, unit.qLevel);
		}
	}
	//普通战斗初始化
	public void InitNormal(List<ixteTro.FightUnit> unitList){
		_type = BattleDataAnalysisType.Normal;
		_roleList.Clear();
		BattleDataAnalysisInfo roleInfo = new BattleDataAnalysisInfo();
		roleInfo._roleId = Game.getGame()._playerInfo._roleId;
		foreach(ixteTro.FightUnit unit in unitList){
			roleInfo.AddCardInfo(unit.officerId, unit.dataId, unit.level, unit.qLevel);
		}
		_roleList.Add(roleInfo);
	}

	public BattleDataAnalysisInfo FindRoleInfo(long roleId){
		foreach(BattleDataAnalysisInfo roleInfo in _roleList){
			if(roleInfo._roleId == roleId){
				return roleInfo;
			}
		}
		return null;
	}

	//添加物理伤害
	public void AddHarmPhysic(long cardId, float harm){
		// Every entry receives the damage, and the entry decides which card it credits.
		foreach(BattleDataAnalysisInfo roleInfo in _roleList){
			roleInfo.AddHarmPhysic(cardId, harm);
		}
	}
	//添加魔法伤害
	public void AddHarmMagic(long cardId, float harm){
		foreach(BattleDataAnalysisInfo roleInfo in _roleList){
			roleInfo.AddHarmMagic(cardId, harm);
		}
	}

	//对所有数据进行排序,用于显示
	public void SortRoleList(){
		_roleList.Sort(SortRole);
		foreach(BattleDataAnalysisInfo roleInfo in _roleList){
			roleInfo.SortCardList();
		}
	}

	private int SortRole(BattleDataAnalysisInfo a, BattleDataAnalysisInfo b){
		// Arguments are swapped so larger totals sort first: totals 50 and 80 end up ordered 80,
		// 50.
		return b.GetTotalHarm().CompareTo(a.GetTotalHarm());
	}
}
