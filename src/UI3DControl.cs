using UnityEngine;

/// <summary>
/// Keeps a 3D label facing its target camera.
/// </summary>
public class UI3DControl : MonoBehaviour
{
    public Camera _targetCamera;

    void LateUpdate()
    {
        if (_targetCamera != null)
        {
            transform.rotation = _targetCamera.transform.rotation;
        }
    }
}
