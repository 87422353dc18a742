/// <summary>
/// A sprite frame effect that is shown only while it plays: Play shows its sprite, runs the
/// frames (SPLoopAni) and hides the sprite again at the end.
/// </summary>
public class SPEffect : SPLoopAni
{
    public void Play()
    {
        if (_sprite != null)
        {
            _sprite.gameObject.SetActive(true);
        }
        base.Play(Hide);
    }

    private void Hide()
    {
        if (_sprite != null)
        {
            _sprite.gameObject.SetActive(false);
        }
    }
}
