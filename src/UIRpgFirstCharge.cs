using UnityEngine;

/// <summary>
/// The first-charge button of the town: its glow shows until the first charge is done.
/// </summary>
public class UIRpgFirstCharge : MonoBehaviour
{
    public GameObject _effect;

    public void RefreshUI()
    {
        PGActivityManage activity = Game.getGame()._playerInfo._activityInfo;
        NGUITools.SetActive(_effect, !activity.isFirstChargeFinish());
    }
}
