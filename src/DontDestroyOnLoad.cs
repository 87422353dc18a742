using UnityEngine;

/// <summary>
/// Marks an object that survives level loads; UIRootManage looks for the marker to keep such pages.
/// </summary>
public class DontDestroyOnLoad : MonoBehaviour
{
    void Awake()
    {
        Object.DontDestroyOnLoad(gameObject);
    }
}
