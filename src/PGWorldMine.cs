using ixteTro;

/// <summary>
/// The player's state in the world mine: the hole held and an early end of a rob fight.
/// </summary>
public class PGWorldMine
{
    public int _playerState;
    public int _playerHoleId;
    public MineFightEndResponse _robFightEndEarlyResp;
}
