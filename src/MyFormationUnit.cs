/*
 * Loads and manages a formation unit's display under its own GameObject. Init records the prefab
 * path and starts the LoadModel coroutine. That coroutine parents the spawned model under this
 * object. For the player's own units, it also stores the skinned renderer, its original material
 * and a textured copy using another shader, which SetModelColor and ResetModelColor swap between.
 * UpdateArrow replaces the direction arrow based on the team type. The _loadModelFinish and
 * _loadArrowFinish flags are cleared when a load starts and set when it ends. MyFormationUnit and
 * PGGuideDragInfo only hold data.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ixteTro;


public class FormatModel : MonoBehaviour
{
    public Transform _myTransform;
    public GameObject _go;
    public GameObject _label;
    public GameObject _arrow;

    public string _goPath;
    bool _enabled;
    public bool Enabled
    {
        get
        {
            return _enabled;
        }
        set
        {
            _enabled = value;
            // Turning this off also deactivates the whole GameObject through NGUITools, not just a
            // flag.
            NGUITools.SetActive(this.gameObject, _enabled);
        }
    }

    Material _originalShader;
    Material _changeShader;
    SkinnedMeshRenderer _skinRender;
    public void SetModelColor()
    {
        // Both fields are set only in LoadModel for own units, so before loading finishes, or for
        // other units, this does nothing.
        if (_skinRender != null&&_changeShader!=null)
        {
            _skinRender.sharedMaterial = _changeShader;
            // The colour is written to _changeShader itself, since that is the shared material
            // just assigned.
            _skinRender.sharedMaterial.color = Color.red;
        }
    }

    public void ResetModelColor()
    {
        if (_skinRender != null && _originalShader != null)
        {
            // Puts back the material captured in LoadModel.
            _skinRender.sharedMaterial = _originalShader;
        }
    }

    bool _isOwn;
    public bool _loadModelFinish;
    public bool _loadArrowFinish;
    public void Init(string goPath, bool isOwn)
    {
        _myTransform = this.transform;
        _goPath = goPath;
        _isOwn = isOwn;
        this.gameObject.transform.localScale = Vector3.one;
        if (isOwn)
        {
            // Only own units get a collider. With centre 2 and height 5, it spans local y from
            // -0.5 to 4.5.
            CapsuleCollider collider = this.gameObject.AddComponent<CapsuleCollider>();
            collider.center = new Vector3(0, 2, 0);
            collider.radius = 1.45f;
            collider.height = 5;
        }
        // Cleared before the coroutine starts so callers can poll it until the model exists.
        _loadModelFinish = false;
        StartCoroutine(LoadModel());
    }

    IEnumerator LoadModel()
    {
        PGResultObject refRes = new PGResultObject();
        // InstantiateRes fills refRes; the result is read only after this yield resumes.
        yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes, _goPath, ".prefab", typeof(GameObject)));
        GameObject go = (GameObject)refRes.Obj;
        go.transform.parent = this.gameObject.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.transform.localRotation = Quaternion.Euler(Vector3.zero);
        _go = go;
        if (_isOwn)
        {
            _skinRender = go.GetComponentInChildren<SkinnedMeshRenderer>();
            _originalShader = _skinRender.sharedMaterial;
            Shader cShader = Shader.Find("hhp/TransparentColor");
            _changeShader = new Material(cShader);
            // Copying the main texture lets the tinted material show the same skin as the
            // original.
            _changeShader.mainTexture = _originalShader.mainTexture;
        }
        _loadModelFinish = true;
    }

    public void UpdateArrow(TeamType type)
    {
        _loadArrowFinish = false;
        StartCoroutine(LoadArrow(type));
    }
    IEnumerator LoadArrow(TeamType type)
    {
        if (_arrow != null)
        {
            // Any previous arrow is destroyed before the new one loads, so only the latest is
            // kept.
            PGResouceManage.Instance.DestroyRes(_arrow, 0f);
        }
        string nav = Language.Get("普通");
        // Team types not matched below keep the common arrow. For example, leftAttack gives
        // ".../jiantou/arrow_left".
        string spName = "arrow_common";
        switch (type)
        {
            case TeamType.advancedPike:
                nav = Language.Get("枪阵");
                spName = "arrow_forward";
                break;
            case TeamType.advancedArcher:
                nav = Language.Get("贯射");
                spName = "arrow_forward";
                break;
            case TeamType.frontAttack:
                nav = Language.Get("直突");
                spName = "arrow_forward";
                break;
            case TeamType.leftAttack:
                nav = Language.Get("左突");
                spName = "arrow_left";
                break;
            case TeamType.rightAttack:
                nav = Language.Get("右突");
                spName = "arrow_right";
                break;
        }
        
        string prefabName = "/package_formation/Prefab/jiantou/"+spName;

        PGResultObject refRes = new PGResultObject();
        yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes, prefabName, ".prefab", typeof(GameObject)));
        GameObject obj = (GameObject)refRes.Obj;
        obj.transform.parent = this.gameObject.transform;
        obj.transform.localPosition = Vector3.zero;
        // Unlike the model, the arrow is scaled to twice the parent's size.
        obj.transform.localScale = Vector3.one*2;
        obj.transform.localEulerAngles = Vector3.zero;
        _arrow = obj;

        _loadArrowFinish = true;
    }
}


public class MyFormationUnit
{
    public long _gId;
    public int _posX;
    public int _posY;
    public TeamType _rushType;
    public int _level;
    public ixteTro.OfficerQualityLevel _qLevel;
    public WSGeneralInfo _baseGeneralInfo;

    public bool _showHpMorale;
    public float _hpPercent;
    public float _moralePercent;

    public string Name
    {
        get
        {
            // The display name is the base name plus a suffix chosen by _qLevel.
            return _baseGeneralInfo._name + Global.GetGeneralsNameSuffix(_qLevel,false);
        }
    }
}

public class PGGuideDragInfo
{
    public Vector2 _targetPos;
    public FormatUnit _targetUnit;
    public WSGuideFormationDragInfo _baseInfo;
    /// <summary>
    /// Initialised here, so the list is empty rather than null until filled.
    /// </summary>
    public List<Vector2> _emptyPos = new List<Vector2>();
}
