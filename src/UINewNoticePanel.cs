using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The notice strip at the top of the town, placed y units down its anchor; it shows the notices
/// of its type that the server pushes, each in turn.
/// </summary>
public class UINewNoticePanel : MonoBehaviour
{
    public UILabel _label;

    private NoticeType _type;

    public void Init(NoticeType type, int y)
    {
        _type = type;
        transform.localPosition = new Vector3(0f, y, 0f);
        _label.text = string.Empty;
    }

    /// <summary>
    /// Takes the next notice of its type that Game keeps and shows its bulletin's text with the
    /// pushed params in its places ({0}, {1}…).
    /// </summary>
    void Update()
    {
        List<CBulletinInfo> list = Game.getGame()._bulletinList;
        CBulletinInfo info = list.Find(delegate(CBulletinInfo b) { return b._type == (int)_type; });
        if (info == null)
        {
            return;
        }
        list.Remove(info);
        _label.text = string.Format(info._baseInfo._content, info._param.ToArray());
    }
}
