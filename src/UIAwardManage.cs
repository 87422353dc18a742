using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The award window: shows its title and the dropped items; a click closes it and runs the callback.
/// IsShowing tells whether one is open.
/// </summary>
public class UIAwardManage : MonoBehaviour
{
    public UILabel _title;
    public UILabel _items;

    private static int _showCount = 0;
    private OnDelegateWithNoArgs _callback;

    public static bool IsShowing()
    {
        return _showCount > 0;
    }

    public void Init(string title, List<DropItem> items, OnDelegateWithNoArgs callback)
    {
        _callback = callback;
        _title.text = title;
        string text = string.Empty;
        foreach (DropItem item in items)
        {
            string name = item._baseItem != null ? item._baseItem._name : item.icon;
            text += name + " x" + item.count + "\n";
        }
        _items.text = text;
    }

    void OnClick()
    {
        Destroy(gameObject);
        if (_callback != null)
        {
            _callback();
        }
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
