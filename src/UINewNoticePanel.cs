using UnityEngine;

/// <summary>
/// The notice strip at the top of the town, placed y units down its anchor; it shows nothing
/// until a notice is given to its label.
/// </summary>
public class UINewNoticePanel : MonoBehaviour
{
    public UILabel _label;

    public void Init(NoticeType type, int y)
    {
        transform.localPosition = new Vector3(0f, y, 0f);
        _label.text = string.Empty;
    }
}
