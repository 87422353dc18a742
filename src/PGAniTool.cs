using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Finds the animation events (PGAni) of a model by its path, reading each model's prefab once.
/// </summary>
public class PGAniTool
{
    private static PGAniTool _instance;

    public static PGAniTool Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new PGAniTool();
            }
            return _instance;
        }
    }

    private Dictionary<string, PGAni> _aniDict = new Dictionary<string, PGAni>();

    /// <summary>
    /// Null when the model has no PGAni; that answer is kept too.
    /// </summary>
    public PGAni GetPGAni(string modelPath)
    {
        PGAni ani;
        if (_aniDict.TryGetValue(modelPath, out ani))
        {
            return ani;
        }
        GameObject prefab = PGResouceManage.Instance.InstantiateRes(modelPath, ".prefab", typeof(GameObject), false) as GameObject;
        if (prefab != null)
        {
            ani = prefab.GetComponentInChildren<PGAni>();
        }
        _aniDict[modelPath] = ani;
        return ani;
    }
}
