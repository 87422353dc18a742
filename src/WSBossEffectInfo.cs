using UnityEngine;

/// <summary>
/// How a boss general looks in battle: its halo colour, blood bar and whether its soldiers show.
/// </summary>
public class WSBossEffectInfo
{
    public int _id;
    public string _bloodBg; // 血条背景
    public int[] _halo; // 光环颜色 r,g,b[,a]，0-255；空为没有光环
    public bool _withArmy; // 是否带兵

    public bool HasHalo
    {
        get
        {
            return _halo != null && _halo.Length >= 3;
        }
    }

    /// <summary>
    /// Only meaningful when HasHalo; alpha is opaque when the row gives three numbers.
    /// </summary>
    public Color HaloColor
    {
        get
        {
            float a = _halo.Length > 3 ? _halo[3] / 255f : 1f;
            return new Color(_halo[0] / 255f, _halo[1] / 255f, _halo[2] / 255f, a);
        }
    }
}
