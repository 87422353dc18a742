using UnityEngine;

/// <summary>
/// Put on the award window: IsShowing tells whether one is open.
/// </summary>
public class UIAwardManage : MonoBehaviour
{
    private static int _showCount = 0;

    public static bool IsShowing()
    {
        return _showCount > 0;
    }

    void Awake()
    {
        _showCount++;
    }

    void OnDestroy()
    {
        _showCount--;
    }
}
