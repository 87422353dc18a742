/// <summary>
/// The bag page.
/// </summary>
public class UIPackageScript : UIRpgPage
{
    /// <summary>
    /// Init and UpdateView do the same thing: both set up the base page through InitPage.
    /// </summary>
    public void Init(int tag, OnDelegateWithInt closeDel, RPGManage rpg)
    {
        UpdateView(tag, closeDel, rpg);
    }

    public void UpdateView(int tag, OnDelegateWithInt closeDel, RPGManage rpg)
    {
        InitPage(tag, closeDel, rpg);
    }
}
