/*
 * Represents a wild boss on the map. Init adds a collider and a child Mesh object whose AutoShow
 * reports visibility to AutoShowCallBack. The first show runs LoadModel, which loads the boss
 * model, then a title placed at its head, then a marker effect on the head. UpdateModel renames
 * the object and shows the marker only in state 1, and Remove destroys the model, the title and
 * this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RPGBossManage : MonoBehaviour 
{
    GameObject _model;
    RoleNodeManage _roleNode;
    GameObject _state;
    GameObject _titlePanel;
    GameObject _title;
    /// <summary>
    /// Set when loading starts and never cleared here, so LoadModel does its work at most once per
    /// instance, even after a failed load.
    /// </summary>
    bool _loading;
    public PGWildBoss _wildBoss;

    public void Init(PGWildBoss info, GameObject titlePanel)
    {
        _wildBoss = info;
        _titlePanel = titlePanel;
        // Center y 1.5 and height 7 give a capsule from local y -2 to 5, radius 2.
        CapsuleCollider cc = gameObject.AddComponent<CapsuleCollider>();
        cc.center = new Vector3(0, 1.5f, 0);
        cc.radius = 2;
        cc.height = 7;
        // Fields are set first because the callback that AddMesh registers loads from them.
        AddMesh();
    }

    public void UpdateModel(PGWildBoss info)
    {
        _wildBoss = info;
        // Example: a boss named Boss with uniqueId 12 in state 1 is renamed "Boss12 1".
        gameObject.name = info._baseInfo._name + info._info.boss.uniqueId + " " + info._info.state;
        // Before the marker is loaded this does nothing; LoadModel calls UpdateModel once the
        // marker exists.
        if (_state != null)
        {
            NGUITools.SetActive(_state, info._info.state == 1);
        }
    }

    public void Remove()
    {
        if (_model != null)
        {
            PGResouceManage.Instance.DestroyRes(_model, 0f);
        }

        if (_title != null)
        {
            PGResouceManage.Instance.DestroyRes(_title, 0f);
        }

        // The marker sits under the model's head node, so it goes with the model; destroying this
        // object also stops its coroutines.
        GameObject.Destroy(gameObject);
    }

    private IEnumerator LoadModel()
    {
        if (_model != null || _loading)
        {
            yield break;
        }
        _loading = true;

        PGResultObject refRes = new PGResultObject();
        yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes, _wildBoss._baseInfo._model, ".prefab", typeof(GameObject), true));
        GameObject loaded = (GameObject)refRes.Obj;
        loaded.transform.parent = gameObject.transform;
        loaded.transform.localPosition = Vector3.zero;
        loaded.transform.localScale = Vector3.one;
        loaded.transform.localRotation = Quaternion.identity;
        NGUITools.SetLayer(loaded, gameObject.layer);
        _model = loaded;

        // Without a RoleNodeManage the model stays up with no title or marker.
        _roleNode = loaded.GetComponentInChildren<RoleNodeManage>();
        if (_roleNode == null)
        {
            Debuger.LogError("Not Found RoleNode: " + _wildBoss._baseInfo._name);
            yield break;
        }

        if(_title == null)
        {
            // The title is positioned at the head's world position once, here.
            GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/Group/BossTitle", ".prefab", typeof(GameObject), false);
            GameObject obj = UIRootManage.AddChild(_titlePanel, prefab,
                null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
            obj.transform.position = _roleNode._head.position;
            NGUITools.SetLayer(obj, gameObject.layer);

            BossTitle iScript = obj.GetComponent<BossTitle>();
            iScript.SetTitle(_wildBoss._baseInfo);
            _title = obj;
        }

        if (_state != null)
        {
            yield break;
        }
        refRes = new PGResultObject();
        string path = "package_Effect_jingong/Prefab/BossAttack";

        yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes, path, ".prefab", typeof(GameObject), true));
        loaded = (GameObject)refRes.Obj;
        // Parenting to the head node makes the marker move with it.
        loaded.transform.parent = _roleNode._head;
        loaded.transform.localPosition = Vector3.zero;
        loaded.transform.localScale = Vector3.one;
        loaded.transform.localRotation = Quaternion.identity;
        NGUITools.SetLayer(loaded, gameObject.layer);
        _state = loaded;
        UpdateModel(_wildBoss);
        yield return null;
    }

    void AddMesh()
    {
        GameObject obj = NGUITools.AddChild(transform.gameObject);
        obj.name = "Mesh";
        obj.AddComponent<MeshRenderer>();
        obj.AddComponent<AutoShow>();
        obj.layer = (int)ClipPlaneProject.ClipPlane.RPGPlayerTSplat;
        obj.GetComponent<AutoShow>().Init(AutoShowCallBack);
    }

    void AutoShowCallBack(bool bShow)
    {
        // The first show loads the model, once even if shown again while it loads; later shows and
        // hides only toggle it, leaving title and marker as they are.
        if (bShow)
        {
            if(_model == null)
            {
                StartCoroutine(LoadModel());
            }
            else
            {
                NGUITools.SetActive(_model, bShow);
            }
        }
        else
        {
            if (_model != null)
            {
                NGUITools.SetActive(_model, bShow);
            }
        }
    }
}
