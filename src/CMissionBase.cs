/// <summary>
/// A mission of the player; _isFinish is set when its goal is reached and its award waits.
/// </summary>
public class CMissionBase
{
    public bool _isFinish = false;
}
