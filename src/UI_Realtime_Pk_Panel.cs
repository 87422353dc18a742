/*
 * Runs the sky ladder search from this page. Init subscribes to server answers until the page is
 * destroyed and shows whether the ladder is open. The search and cancel requests each get an
 * answer that either switches the buttons or shows the server's message. A success push builds a
 * left-side real-time PVP BattleInfo with our team, stores it on Game, starts the ladder
 * heartbeat, and starts the battle through the town manager without a formation step.
 */
using ixteTro;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// The sky ladder (real-time fight) page; it shows whether the ladder is open now and searches a
/// match (SKY_LADDER_SEARCH), which can be cancelled (SKY_LADDER_SEARCH_CANCEL). The server's
/// SKY_LADDER_SEARCH_SUCCESS sets up the real-time fight, keeps the match alive with heartbeats
/// and loads the battle.
/// </summary>
public class UI_Realtime_Pk_Panel : UIRpgPage
{
    public GameObject _btnSearch;
    public GameObject _btnCancel;

    public void Init(RPGManage rpg)
    {
        // Paired with the removal in OnDestroy, so answers are handled even while the page is
        // hidden.
        Game.getGame().AddReceiveDelegate(OnReceiveEvent);
        RefreshUI(rpg);
    }

    public void RefreshUI(RPGManage rpg)
    {
        SetTown(rpg);
        // Whether the ladder is open is checked only here, when the page is refreshed, not on a
        // timer.
        _labelInfo.text = Game.getGame().IsSkyLadderOpenTime() ? Language.Get("开放中") : Language.Get("未开放");
        // Every refresh puts the buttons back into the not-searching state.
        ShowSearching(false);
    }

    void OnDestroy()
    {
        Game.getGame().RemoveReceiveDelegate(OnReceiveEvent);
    }

    private void ShowSearching(bool searching)
    {
        // Exactly one of the two buttons is shown at a time.
        NGUITools.SetActive(_btnSearch, !searching);
        NGUITools.SetActive(_btnCancel, searching);
    }

    void ClickSearch()
    {
        Game.getGame().SendRequest(CMD.SKY_LADDER_SEARCH, new MatchingRequest(), true);
    }

    void ClickCancel()
    {
        Game.getGame().SendRequest(CMD.SKY_LADDER_SEARCH_CANCEL, new MatchingEndRequest(), true);
    }

    private void OnReceiveEvent(int cmd, byte[] data)
    {
        switch ((CMD)cmd)
        {
            case CMD.SKY_LADDER_SEARCH:
                {
                    MatchingResponse resp = Serializer.Deserialize<MatchingResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.SKY_LADDER_SEARCH, resp, 1);
                    // After a successful search, the label reads as searching and only the cancel
                    // button is shown.
                    if (resp.messageResponse.state == 0)
                    {
                        _labelInfo.text = Language.Get("匹配中");
                        ShowSearching(true);
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg, true);
                    }
                }
                break;
            case CMD.SKY_LADDER_SEARCH_CANCEL:
                {
                    MatchingEndResponse resp = Serializer.Deserialize<MatchingEndResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.SKY_LADDER_SEARCH_CANCEL, resp, 1);
                    if (resp.messageResponse.state == 0)
                    {
                        // A confirmed cancel redraws the page with the base page's _rpgDelegate,
                        // which also brings the search button back.
                        RefreshUI(_rpgDelegate);
                    }
                    else
                    {
                        WSMessageDlg.DoModal(resp.messageResponse.msg, true);
                    }
                }
                break;
            case CMD.SKY_LADDER_SEARCH_SUCCESS:
                {
                    // Our team against the player found; his side plays from the server's pushes.
                    MatchingSuccessResponse resp = Serializer.Deserialize<MatchingSuccessResponse>(Game.BytesToStream(data));
                    Game.DebugPort(CMD.SKY_LADDER_SEARCH_SUCCESS, resp, 1);
                    // The label shows the opponent's name and score, separated by a space.
                    _labelInfo.text = resp.roleName + " " + resp.roleScore;
                    BattleInfo battle = new BattleInfo();
                    battle._type = BattleType.PVP_REAL_TIME;
                    // Our side is the left side.
                    battle._isLeft = true;
                    battle.SetSelfTeam();
                    // The battle info is stored on Game before the heartbeat starts and the battle
                    // loads in the next two steps.
                    Game.getGame()._battleInfo = battle;
                    GameDontDestroy.Instance.StartSkyLadderHeartBeat();
                    _rpgDelegate.StartBattleNoFormation();
                }
                break;
        }
    }
}
