using UnityEngine;

/// <summary>
/// The arena champion's name plate on the statue, kept at the statue's foot node.
/// </summary>
public class RpgArenaFirstTitle : MonoBehaviour
{
    public UILabel _labelName;

    private GameObject _follow;

    public void UpdateInfo(ixteTro.RoleCardInfo info, GameObject follow)
    {
        _follow = follow;
        _labelName.text = string.Format("Lv{0} {1}", info.roleLevel, info.roleName);
    }

    void LateUpdate()
    {
        if (_follow != null)
        {
            transform.position = _follow.transform.position;
        }
    }
}
