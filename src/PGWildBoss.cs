using UnityEngine;

/// <summary>
/// Wraps a server wild-boss entry with its boss and position prototypes; either stays null if its
/// container is not loaded.
/// </summary>
public class PGWildBoss {
	public ixteTro.WildBossInfo _info;
	public WSBossInfo _baseInfo;
	public WSWildBoss _positionInfo;
	
	public PGWildBoss (ixteTro.WildBossInfo info) {
		_info = info;
		
		WSBossInfoContainer wsBoss = Game.getGame()._wsBossInfoContainer;
		if (wsBoss != null){
			_baseInfo = wsBoss.GetPrototype(info.boss.id);
		}
		
		WSWildBossContainer wildBoss = Game.getGame()._wsWildBossContainer;
		if (wildBoss != null) {
			_positionInfo = wildBoss.GetPrototype(info.posId);
		}
	}
}
