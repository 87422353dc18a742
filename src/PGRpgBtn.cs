using UnityEngine;

/// <summary>
/// A town menu button that shows a lock until its feature opens.
/// </summary>
public class PGRpgBtn : MonoBehaviour
{
    public GameObject _lock;

    public void SetLock(bool locked)
    {
        NGUITools.SetActive(_lock, locked);
    }
}
