/// <summary>
/// A sprite frame animation run once on demand, calling back when it ends.
/// </summary>
public class UIChangeSpAnimOnce : SPLoopAni
{
    public void StartAnim(OnDelegateWithNoArgs finish)
    {
        _loopCount = 1;
        Play(finish);
    }
}
