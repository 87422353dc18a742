/*
 * Stores a radius from Init and then asynchronously loads a portal prefab, attaching it to this
 * object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CityStageEntryManage : MonoBehaviour
{
    public int _radius;

    public void Init(int r)
    {
        _radius = r;
        StartCoroutine(LoadModel());
    }

    private IEnumerator LoadModel()
    {
        string path = "/package_Effect_chuansongmen/Prefabs/chuansongmen";

        PGResultObject refRes = new PGResultObject();
        yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes, path, ".prefab", typeof(GameObject), true));
        GameObject portalObj = (GameObject)refRes.Obj;
        // Reparenting keeps the world pose, so the local position and rotation are reset to sit
        // exactly at this object's origin.
        portalObj.transform.parent = gameObject.transform;
        portalObj.transform.localPosition = Vector3.zero;
        portalObj.transform.localRotation = Quaternion.identity;
    }
}
