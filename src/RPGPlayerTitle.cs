using UnityEngine;

/// <summary>
/// The name plate over a figure on the town map: level and name, and the title it wears.
/// </summary>
public class RPGPlayerTitle : MonoBehaviour
{
    public UILabel _labelName;
    public UILabel _labelTitle;

    public void UpdateInfo(ixteTro.RoleCardInfo role)
    {
        _labelName.text = string.Format("Lv{0} {1}", role.roleLevel, role.roleName);
    }

    /// <summary>
    /// 0 means no title.
    /// </summary>
    public void UpdateTitle(int titleId)
    {
        _labelTitle.text = titleId > 0 ? titleId.ToString() : string.Empty;
    }
}
