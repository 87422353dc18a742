using UnityEngine;

/// <summary>
/// The level-up popup: the new role level and the strength it gave, closed with its button.
/// </summary>
public class UIRoleUpgrade : MonoBehaviour
{
    public UILabel _labelLevel;
    public UILabel _labelStrength;
    public GameObject _btnClose;

    public void Init(int level, int addStrength)
    {
        _labelLevel.text = level.ToString();
        _labelStrength.text = "+" + addStrength;
        WSUITools.GetOrAddUIButtonMessage(_btnClose, gameObject, "OnBtnClick");
    }

    private void OnBtnClick(GameObject obj)
    {
        PGResouceManage.Instance.DestroyRes(gameObject, 0f);
    }
}
