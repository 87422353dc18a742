using UnityEngine;

/// <summary>
/// A scenery object that hides for a moment when it stands between the camera and the player.
/// </summary>
public class UICameraCollider : MonoBehaviour
{
    public float _hideTime = 1f;

    public void ChangeLook()
    {
        SetVisible(false);
        CancelInvoke("ShowAgain");
        Invoke("ShowAgain", _hideTime);
    }

    void ShowAgain()
    {
        SetVisible(true);
    }

    private void SetVisible(bool visible)
    {
        MeshRenderer meshRenderer = GetComponent<MeshRenderer>();
        if (meshRenderer != null)
        {
            meshRenderer.enabled = visible;
        }
    }
}
