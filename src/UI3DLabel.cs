using UnityEngine;

/// <summary>
/// The name label over a formation model, with its army type.
/// </summary>
public class UI3DLabel : MonoBehaviour
{
    public UILabel _label;
    public UISprite _typeBg;
    public UILabel _typeLb;
}
