using UnityEngine;

/// <summary>
/// An NPC of the town map, with its marker over it. The black marketeer and the sky ladder keeper
/// have a function: OpenDetail asks whether to use it, calls the leave callback as the prompt
/// closes, and opens the store or walks to the sky ladder.
/// </summary>
public class RPGNPCManage : MonoBehaviour
{
    private const float TitleHeight = 3.5f;
    private const int DetailUserData = 3001;

    public WS3dNpcInfo _npcInfo;
    public GameObject _viewpoint;
    /// <summary>
    /// The player counts as standing at the NPC within this distance.
    /// </summary>
    public float _colliderRadius = 2f;
    public bool _inNavmesh = false;
    public bool _standInside = false;
    public bool _isUiShowing = false;

    private NPCTitle _title;
    private RPGManage _rpgDelegate;
    private OnDelegateWithNoArgs _leaveDelegate;

    public void Init(WS3dNpcInfo info, GameObject titlePanel)
    {
        _npcInfo = info;
        GameObject prefab = (GameObject)PGResouceManage.Instance.InstantiateRes("/package_UI/RPG/NPCTitle", ".prefab", typeof(GameObject), false);
        GameObject obj = UIRootManage.AddChild(titlePanel, prefab, null, UIRootManage.UIType.UI_TYPE_DEFAULT, UIPageName.None);
        obj.transform.position = transform.position + Vector3.up * TitleHeight;
        NGUITools.SetLayer(obj, titlePanel.layer);
        _title = obj.GetComponent<NPCTitle>();
        _title._npcDelegate = this;
    }

    public bool HasFuncOrIntro()
    {
        return _npcInfo._type == WS3dNpcType.BLACK_MARKET || _npcInfo._type == WS3dNpcType.SKY_LADDER_NPC;
    }

    public void OpenDetail(RPGManage rpg, OnDelegateWithNoArgs leaveDel)
    {
        _rpgDelegate = rpg;
        _leaveDelegate = leaveDel;
        string content = Language.Get("是否前往{0}？", _npcInfo._name);
        WSMessageBox.DoModal(DetailCallback, DetailUserData, _npcInfo._name, content, Language.Get("前往"), Language.Get("关闭"), false);
    }

    private void DetailCallback(int userData, int btIndex)
    {
        if (_leaveDelegate != null)
        {
            _leaveDelegate();
        }
        if (userData != DetailUserData || btIndex != WSMessageBoxDefines.ButtonIndex1 || _rpgDelegate == null)
        {
            return;
        }
        if (_npcInfo._type == WS3dNpcType.BLACK_MARKET)
        {
            _rpgDelegate.OpenPage(UIPageName.Store, (int)ixteTro.StoreType.Black);
        }
        else if (_npcInfo._type == WS3dNpcType.SKY_LADDER_NPC)
        {
            _rpgDelegate.GoToSkyLadder();
        }
    }

    /// <summary>
    /// Plays the NPC's talk animation, when its model has one.
    /// </summary>
    public void PlaySpeak()
    {
        Animator animator = GetComponentInChildren<Animator>();
        if (animator != null)
        {
            animator.Play("speak");
        }
    }

    public void SetTitleDisplay(bool show)
    {
        if (_title != null)
        {
            NGUITools.SetActive(_title.gameObject, show);
        }
    }
}
