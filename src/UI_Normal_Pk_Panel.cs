using System.Collections.Generic;
using ixteTro;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// The arena page; it is given its close callback by InitBase first. It asks ARENA_INIT and shows
/// the player's rank, the attacks left and the opponents, one a line; challenging one sets up the
/// arena fight on his generals and opens the formation, whose start sends ARENA_BATTLE.
/// </summary>
public class UI_Normal_Pk_Panel : UIRpgPage
{
    public List<UILabel> _playerList = new List<UILabel>();

    private ShowArenaResponse _arenaResp;

    public void Init(RPGManage rpg)
    {
        SetTown(rpg);
        Game.getGame().AddReceiveDelegate(OnReceiveEvent);
        Game.getGame().SendArenaInit(true);
    }

    void OnDestroy()
    {
        Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
    }

    private void OnReceiveEvent(int cmd, byte[] data)
    {
        if ((CMD)cmd != CMD.ARENA_INIT)
        {
            return;
        }
        ShowArenaResponse resp = Serializer.Deserialize<ShowArenaResponse>(Game.BytesToStream(data));
        Game.DebugPort(CMD.ARENA_INIT, resp, 1);
        if (resp.messageResponse.state != 0)
        {
            WSMessageDlg.DoModal(resp.messageResponse.msg, true);
            return;
        }
        _arenaResp = resp;
        _labelInfo.text = Language.Get("排名:{0}", resp.rankOrder) + " " + Language.Get("剩余次数:{0}/{1}", resp.attackCount, resp.maxAttackCount);
        // One line an opponent; lines without one are hidden.
        for (int i = 0; i < _playerList.Count; i++)
        {
            bool shown = i < resp.arenaPlayerInfos.Count;
            NGUITools.SetActive(_playerList[i].gameObject, shown);
            if (shown)
            {
                ArenaPlayerInfo info = resp.arenaPlayerInfos[i];
                _playerList[i].text = info.playerRankOrder + " " + info.playerName + " Lv" + info.playerLevel + " " + info.playerPower;
                WSUITools.GetOrAddUIButtonMessage(_playerList[i].gameObject, gameObject, "ClickChallenge");
            }
        }
    }

    /// <summary>
    /// The opponent of the clicked line: our team against his generals, for his rank.
    /// </summary>
    private void ClickChallenge(GameObject obj)
    {
        ArenaPlayerInfo info = _arenaResp.arenaPlayerInfos[_playerList.IndexOf(obj.GetComponent<UILabel>())];
        BattleInfo battle = new BattleInfo();
        battle._type = BattleType.PVP_NORMAL;
        battle._attackRank = info.playerRankOrder;
        battle._isLeft = true;
        battle.SetSelfTeam();
        foreach (ArenaPlayerOfficerInfo officer in info.arenaPlayerOfficerInfos)
        {
            battle.AddUnit(battle._enemyUnitList, officer.dataId, officer.dataId, officer.level, officer.qLevel, BattleGeneralType.BATTLE_GENERAL_ENEMY_AI);
        }
        Game.getGame()._battleInfo = battle;
        _rpgDelegate.OpenFormation(UIFormationType.Battle);
    }
}
