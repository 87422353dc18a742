/*
 * Wraps one server wild boss entry with its boss prototype and its position record, looked up by
 * boss id and posId when it is created.
 */
using UnityEngine;

public class PGWildBoss {
	public ixteTro.WildBossInfo _info;
	public WSBossInfo _baseInfo;
	public WSWildBoss _positionInfo;
	
	public PGWildBoss (ixteTro.WildBossInfo info) {
		_info = info;
		
		WSBossInfoContainer bossContainer = Game.getGame()._wsBossInfoContainer;
		if (bossContainer != null){
			_baseInfo = bossContainer.GetPrototype(info.boss.id);
		}
		
		WSWildBossContainer wildBossContainer = Game.getGame()._wsWildBossContainer;
		if (wildBossContainer != null) {
			_positionInfo = wildBossContainer.GetPrototype(info.posId);
		}
	}
}
