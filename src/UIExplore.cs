using System.Collections;
using UnityEngine;

/// <summary>
/// The explore map, a scene of its own far from the town: Init loads its light map
/// (_bakeTexture, null until loaded), Show turns its camera on and shows the stages on offer,
/// and closing calls back and removes it.
/// </summary>
public class UIExplore : MonoBehaviour
{
    public enum StageShowType
    {
        /// <summary>
        /// Entering: the stages with their effects.
        /// </summary>
        All_Effect,
        /// <summary>
        /// Back from a formation: the models only.
        /// </summary>
        Model,
    }

    public Camera _camera;
    public UILabel _labelStage;
    public GameObject _btnClose;
    public Object _bakeTexture;

    private OnDelegateWithNoArgs _closeDelegate;

    public void Init(OnDelegateWithNoArgs closeDel, RPGManage rpg)
    {
        _closeDelegate = closeDel;
        transform.position = new Vector3(2000f, 0f, 2000f);
        _camera.enabled = false;
        WSUITools.GetOrAddUIButtonMessage(_btnClose, gameObject, "Close");
        StartCoroutine(LoadBakeTexture());
    }

    private IEnumerator LoadBakeTexture()
    {
        PGResultObject refRes = new PGResultObject();
        yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(refRes, "/package_map_share19/LightmapFar-0", ".exr", typeof(Texture2D), true));
        _bakeTexture = refRes.Obj;
    }

    public void Show(StageShowType type)
    {
        Game.getGame()._inExplore = true;
        _camera.enabled = true;
        PGExploreInfo explore = Game.getGame()._playerInfo._exploreInfo;
        _labelStage.text = Language.Get("关卡:{0}", explore._guideList.Count + explore._normalStageList.Count);
    }

    void Close()
    {
        Game.getGame()._inExplore = false;
        if (_bakeTexture != null)
        {
            PGResouceManage.Instance.DestroyRes(_bakeTexture, 0f);
        }
        if (_closeDelegate != null)
        {
            _closeDelegate();
        }
        Destroy(gameObject);
    }
}
