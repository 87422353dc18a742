using ixteTro;

/// <summary>
/// One number or word that pops up over a general's head: its text, the kind of buff that made
/// it, its label style and the scale it grows from and to.
/// </summary>
public class UIGeneralHeadInfo
{
    public string _text;
    public BuffType _buffType;
    public UILabelStyleManage.UILabelStyle _style;
    public float _minScale = 1f;
    public float _maxScale = 1f;
}
