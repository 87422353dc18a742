/// <summary>
/// The player's jade state: the result of the player's last jade robbery, kept until the battle
/// shows it.
/// </summary>
public class PGJadeInfo
{
    public ixteTro.DropResult _myRobResult = null;

    public bool ShowRedPoint()
    {
        return _myRobResult != null;
    }
}
