using UnityEngine;

/// <summary>
/// The "walking there by itself" sign shown while the player is routed.
/// </summary>
public class UIRpgAutoRouting : MonoBehaviour
{
    public bool _isShow = true;

    public void Show(bool show)
    {
        _isShow = show;
        NGUITools.SetActive(gameObject, show);
    }
}
