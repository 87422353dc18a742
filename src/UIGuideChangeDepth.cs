using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lets the tutorial lift a piece of the HUD above its dark mask: ChangeToTop raises the depth of
/// every widget under this object by _addDepth, ResetDepth puts them back.
/// </summary>
public class UIGuideChangeDepth : MonoBehaviour
{
    public int _addDepth = 1000;

    private Dictionary<UIWidget, int> _depthDict = new Dictionary<UIWidget, int>();

    public void ChangeToTop()
    {
        if (_depthDict.Count > 0)
        {
            return;
        }
        foreach (UIWidget widget in GetComponentsInChildren<UIWidget>(true))
        {
            _depthDict[widget] = widget.depth;
            widget.depth += _addDepth;
        }
    }

    public void ResetDepth()
    {
        foreach (KeyValuePair<UIWidget, int> pair in _depthDict)
        {
            if (pair.Key != null)
            {
                pair.Key.depth = pair.Value;
            }
        }
        _depthDict.Clear();
    }
}
