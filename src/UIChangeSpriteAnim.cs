/// <summary>
/// A sprite frame animation that loops from the moment it is enabled until it is disabled.
/// </summary>
public class UIChangeSpriteAnim : SPLoopAni
{
    void OnEnable()
    {
        _loopCount = 0;
        Play();
    }
}
