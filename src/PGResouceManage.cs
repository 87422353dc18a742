using System;
using System.Collections;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Loads game resources through Resources. A path is written "/package_x/.../name" with its file
/// extension apart (".prefab", ".mp3", ".png"); Resources takes it without the leading slash and
/// the extension. Lives on its own DontDestroyOnLoad object.
/// </summary>
public class PGResouceManage : MonoBehaviour
{
    private static PGResouceManage _instance;

    /// <summary>
    /// True once the manager is being destroyed (application end), so OnDestroy handlers elsewhere
    /// do not call Instance and build a new one.
    /// </summary>
    public static bool IsDestroying = false;

    public static PGResouceManage Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject("PGResouceManage");
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<PGResouceManage>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Loads the resource of that type (GameObject when none is given). With isInstantiate a
    /// GameObject comes back as a new instance in the scene; otherwise the prefab itself is
    /// returned, for UIRootManage.AddChild and the like to clone. Other assets (clips, textures)
    /// come back as loaded. Null when nothing is found.
    /// </summary>
    public Object InstantiateRes(string path, string ext = ".prefab", Type type = null, bool isInstantiate = false)
    {
        if (string.IsNullOrEmpty(path))
        {
            return null;
        }
        if (type == null)
        {
            type = typeof(GameObject);
        }
        Object res = Resources.Load(path.TrimStart('/'), type);
        if (res == null)
        {
            Debuger.LogWarning("Resource not found: " + path + ext);
            return null;
        }
        if (isInstantiate && res is GameObject)
        {
            return Instantiate(res);
        }
        return res;
    }

    /// <summary>
    /// Coroutine form: waits a frame as an asynchronous load would, then puts the result in
    /// result.Obj. Its callers use the object in the scene, so a GameObject is instantiated
    /// unless isInstantiate is false.
    /// </summary>
    public IEnumerator InstantiateRes(PGResultObject result, string path, string ext, Type type, bool isInstantiate = true)
    {
        yield return null;
        result.Obj = InstantiateRes(path, ext, type, isInstantiate);
    }

    public void DestroyRes(Object obj, float delay = 0f)
    {
        if (obj == null)
        {
            return;
        }
        if (delay > 0f)
        {
            Destroy(obj, delay);
        }
        else
        {
            Destroy(obj);
        }
    }

    /// <summary>
    /// Frees loaded assets nothing uses any more; called before a scene switch.
    /// </summary>
    public void AutoDestroy()
    {
        Resources.UnloadUnusedAssets();
    }

    private void OnDestroy()
    {
        if (_instance == this)
        {
            IsDestroying = true;
        }
    }
}
