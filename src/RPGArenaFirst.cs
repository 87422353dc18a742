/*
 * Shows a model for the player in _arenaFirstPlayerInfo: it loads the matching prefab under
 * _modelPos, gives it a rim-lit material and a collider, then stops its Animator. If the model has
 * a RoleNodeManage, a title is made under Init's parent and handed the info and the foot node.
 * ShowDetailUI separately opens a detail panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RPGArenaFirst : MonoBehaviour
{
    public GameObject _modelPos;

    public void Init(GameObject titleParent)
    {
        StartCoroutine(LoadModel(titleParent));
    }

    private IEnumerator LoadModel(GameObject titleParent)
    {
        ixteTro.RoleCardInfo info = Game.getGame()._playerInfo._arenaFirstPlayerInfo;
        // With no stored info or no prototype for its roleIcon, the coroutine ends and nothing is
        // shown.
        if (info == null)
        {
            yield break;
        }

        WSGeneralInfo gInfo = Game.getGame()._wsGeneralInfoContainer.GetPrototype(info.roleIcon);
        if (gInfo == null)
        {
            yield break;
        }

        PGResultObject refRes = new PGResultObject();
        // The nested coroutine fills refRes.Obj; it is read only once that coroutine has finished.
        yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes, gInfo.ModelPath(), ".prefab", typeof(GameObject), true));
        GameObject firstPlayer = (GameObject)refRes.Obj;
        firstPlayer.transform.parent = _modelPos.transform;
        firstPlayer.transform.localPosition = Vector3.zero;
        firstPlayer.transform.localScale = Vector3.one;
        firstPlayer.transform.localRotation = Quaternion.identity;

        SkinnedMeshRenderer skinMeshRenderer = firstPlayer.GetComponentInChildren<SkinnedMeshRenderer>();
        // A new Rim2 material replaces the first skinned renderer's shared material and keeps its
        // texture; other instances of the prefab keep their own material.
        Material newMaterial = new Material(Shader.Find("Rim2"));
        newMaterial.mainTexture = skinMeshRenderer.sharedMaterial.mainTexture;
        skinMeshRenderer.sharedMaterial = newMaterial;
        newMaterial.SetColor("_Color", new Color(1f, 0.72156864f, 0.22745098f));
        newMaterial.SetColor("_SpecColor", new Color(0.94509804f, 0.9490196f, 0.6156863f));
        newMaterial.SetFloat("_Shininess", 0.01f);
        newMaterial.SetColor("_RimColor", new Color(0.95686275f, 0.81960785f, 0.12156863f));
        newMaterial.SetFloat("_RimPower", 3f);

        // Center y 2 with height 4 makes the capsule span local y 0 to 4, radius 2.
        CapsuleCollider collider = firstPlayer.AddComponent<CapsuleCollider>();
        collider.center = new Vector3(0, 2, 0);
        collider.radius = 2;
        collider.height = 4;

        // After one frame the Animator is stopped, so the model no longer animates, and it and all
        // its children move to layer 20.
        yield return null;
        Animator animator = firstPlayer.GetComponentInChildren<Animator>();
        animator.enabled = false;
        NGUITools.SetLayer(firstPlayer, 20);
        RoleNodeManage roleNodeManage = firstPlayer.GetComponentInChildren<RoleNodeManage>();
        if (roleNodeManage != null)
        {
            // The title takes titleParent's layer, not layer 20.
            GameObject obj = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/3D/Rpg_Area_First_Title", ".prefab", typeof(GameObject), true);
            obj.transform.parent = titleParent.transform;
            NGUITools.SetLayer(obj, titleParent.layer);
            RpgArenaFirstTitle iScript = obj.GetComponent<RpgArenaFirstTitle>();
            iScript.UpdateInfo(info, roleNodeManage._foot.gameObject);
        }
    }

    public void ShowDetailUI()
    {
        // Each call adds a new panel under the center anchor; nothing here checks for one already
        // open.
        GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/RPG/UI_Arena_First", ".prefab", typeof(GameObject), false);
        GameObject uiPanel = UIRootManage.AddChild(UIRootManage.Instance._anchorCenter.gameObject, prefab,
            null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
        UIArenaFirst iScript = uiPanel.GetComponent<UIArenaFirst>();
        iScript.Init();
    }
}
