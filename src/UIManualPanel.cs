/// <summary>
/// The game manual, opened on a chapter.
/// </summary>
public class UIManualPanel : UIRpgPage
{
    /// <summary>
    /// The chapters, by index (-1: the first).
    /// </summary>
    public enum TAG
    {
    }

    private TAG _chapter;

    public void init(int tag, OnDelegateWithInt closeDel, RPGManage rpg, TAG chapter)
    {
        _chapter = chapter;
        UpdateView(tag, closeDel, rpg);
    }

    public void UpdateView(int tag, OnDelegateWithInt closeDel, RPGManage rpg)
    {
        InitPage(tag, closeDel, rpg);
        _labelInfo.text = ((int)_chapter).ToString();
    }
}
