using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The battle's models and effects. GetObject puts a new instance of a prefab in the scene and
/// gives it a handle; RemoveObject takes it away again by that handle, and ReleaseAll, when the
/// battle is left, takes away every instance still out.
/// </summary>
public class PreLoadResources
{
    public class ResObjectItem
    {
        public GameObject _object;
        public int _handle;
    }

    private static PreLoadResources _instance;

    public static PreLoadResources Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new PreLoadResources();
            }
            return _instance;
        }
    }

    private Dictionary<int, ResObjectItem> _itemDict = new Dictionary<int, ResObjectItem>();
    private int _lastHandle = 0;

    /// <summary>
    /// Null when the path names no prefab.
    /// </summary>
    public ResObjectItem GetObject(string path)
    {
        GameObject go = PGResouceManage.Instance.InstantiateRes(path, ".prefab", typeof(GameObject), true) as GameObject;
        if (go == null)
        {
            return null;
        }
        ResObjectItem item = new ResObjectItem();
        item._object = go;
        item._handle = ++_lastHandle;
        _itemDict[item._handle] = item;
        return item;
    }

    public void RemoveObject(int handle)
    {
        ResObjectItem item;
        if (_itemDict.TryGetValue(handle, out item))
        {
            _itemDict.Remove(handle);
            PGResouceManage.Instance.DestroyRes(item._object, 0f);
        }
    }

    public void ReleaseAll()
    {
        foreach (ResObjectItem item in _itemDict.Values)
        {
            PGResouceManage.Instance.DestroyRes(item._object, 0f);
        }
        _itemDict.Clear();
    }
}
