/// <summary>
/// A mission of the player: its id, and _isFinish, set when its goal is reached and its award waits.
/// </summary>
public class CMissionBase
{
    public int _id = 0;
    public bool _isFinish = false;
}
