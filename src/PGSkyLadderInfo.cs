using ixteTro;

/// <summary>
/// The player's last sky ladder fight: its ladder result and its end with drops.
/// </summary>
public class PGSkyLadderInfo
{
    public SkyLadderBattleResultResponse _battleResp;
    public FightEndResponse _dropResp;

    public void ResetAll()
    {
        _battleResp = null;
        _dropResp = null;
    }
}
