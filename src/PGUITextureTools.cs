using UnityEngine;

/// <summary>
/// Shows a picture loaded by path (without extension) in its UITexture.
/// </summary>
public class PGUITextureTools : MonoBehaviour
{
    public UITexture _texture;

    public void InitTexture(string path)
    {
        _texture.mainTexture = PGResouceManage.Instance.InstantiateRes(path, ".png", typeof(Texture2D), true) as Texture2D;
    }
}
