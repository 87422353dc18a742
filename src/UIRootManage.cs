/*
 * Owns the UI root as a lazily created singleton that persists across scene loads. AddChild
 * parents a UI object and sets panel depths. Default objects are stacked above the compacted
 * low-range panels, and typed objects sit on a fixed layer. A page type also records the object in
 * _viewList, and a sound can be played. SetViewStatus hides and restores the recorded pages with a
 * nesting count. OnLevelWasLoaded, CleanNode and CleanUnuseViews clear the nine anchors with
 * different rules. Objects carrying the DontDestroyOnLoad component are skipped by hiding and by
 * scene-load cleanup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// UI根节点管理
/// 加载/切换UIRoot_2D UIRoot_3D
/// </summary>
public class UIRootManage : MonoBehaviour
{
    /// <summary>
    /// Compacted panels start just above this value, at depth 2.
    /// </summary>
    private const int StartDepth = 1;

    /// <summary>
    /// DEFAULT means stack above existing low-range panels, which stay below 100. Every other value
    /// is a fixed base added to each panel's own depth.
    /// </summary>
    public enum UIType : int
    {
        UI_TYPE_DEFAULT = -1,
        UI_TYPE_DEFAULT_MAX = 100,

        UI_TYPE_CHAT_SMALL = 200,
        UI_TYPE_CHAT = 210,

        UI_TYPE_ROLE_CARD = 300,

        UI_TYPE_MONEY = 400,

        UI_TYPE_MASK = 500,

        UI_TYPE_GAME_DIALOG = 550,

        UI_TYPE_PROGRESS_BAR = 600,

        UI_TYPE_LOADING = 700,

        UI_TYPE_DIALOG = 800,

        UI_TYPE_ALERT = 900,

        UI_TYPE_TOP = 1000,
    };
    /// <summary>
    /// One tracked page. _active holds its active state from the outermost hide until the matching
    /// show.
    /// </summary>
    public class ResetViewInfo
    {
        public GameObject _obj = null;                       //记录对象
        public UIPageName _pageType = UIPageName.None;    //界面类型
        public bool _active = true;                  //是否激活
    }

    /// <summary>
    /// Filled by AddChild only when a page type is given. Lookups scan in order and return the
    /// first match.
    /// </summary>
    public List<ResetViewInfo> _viewList = new List<ResetViewInfo>();
    private int _hideCount = 0;                      // SetViewStatus(false) calls not yet shown again

    public UIAnchor _anchorCenter;
    public UIAnchor _anchorBottom;
    public UIAnchor _anchorBottomLeft;
    public UIAnchor _anchorBottomRight;
    public UIAnchor _anchorLeft;
    public UIAnchor _anchorRight;
    public UIAnchor _anchorTop;
    public UIAnchor _anchorTopLeft;
    public UIAnchor _anchorTopRight;
    public GameObject _3DNode;                                            //3D节点对象

    private static UIRootManage _instance = null;
    /// <summary>
    /// Looks for an existing instance in the scene first. Failing that, it instantiates the 2D root
    /// prefab at y 1000 and keeps it across scene loads.
    /// </summary>
    public static UIRootManage Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = (UIRootManage)FindObjectOfType(typeof(UIRootManage));

                if (_instance == null)
                {
                    GameObject go = (GameObject)PGResouceManage.Instance.InstantiateRes(
                    "/package_UI/UIRoot_2D", ".prefab", typeof(GameObject), false);
                    go.transform.position = new Vector3(0, 1000, 0);
                    _instance = go.GetComponent<UIRootManage>();
                    DontDestroyOnLoad(go);
                }
            }
            return _instance;
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
    }

    /// <summary>
    /// 获取UIPanel最大深度
    /// </summary>
    public static int GetUIPanelDepthMax()
    {
        // Renumbers every panel below 100, inactive ones included, to consecutive depths in their
        // current order and returns the next free depth. For example, depths 5, 7 and 30 become 2,
        // 3 and 4, and the method returns 5.
        List<UIPanel> list = new List<UIPanel>();
        UIPanel[] items = Instance.GetComponentsInChildren<UIPanel>(true);
        foreach (UIPanel item in items)
        {
            // Panels on fixed layers keep their depths and are not counted.
            if (item.depth >= (int)UIType.UI_TYPE_DEFAULT_MAX)
                continue;
            list.Add(item);
        }
        list.Sort(SortUIDepth);

        int depth = StartDepth;//UI从StartDepth开始
        foreach (UIPanel item in list)
        {
            item.depth = ++depth;
        }
        return ++depth;//返回下一个可用的深度
    }
    private static int SortUIDepth(UIPanel a, UIPanel b)
    {
        return a.depth.CompareTo(b.depth);
    }

    /// <summary>
    /// Linear search by object. Returns null when the object is not tracked.
    /// </summary>
    public static ResetViewInfo FindChild(GameObject obj)
    {
        List<ResetViewInfo> list = Instance._viewList;
        foreach (ResetViewInfo item in list)
        {
            if (item._obj == obj)
            {
                return item;
            }
        }
        return null;
    }

    public static ResetViewInfo GetChild(UIPageName pageType)
    {
        List<ResetViewInfo> list = Instance._viewList;
        foreach (ResetViewInfo item in list)
        {
            if (item._pageType == pageType)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Drops the tracking entry if there is one, then destroys the object through the resource
    /// manager whether it was tracked or not.
    /// </summary>
    public static void DelChild(GameObject obj)
    {
        ResetViewInfo target = null;
        List<ResetViewInfo> list = Instance._viewList;
        foreach (ResetViewInfo item in list)
        {
            if (item._obj == obj)
            {
                target = item;
                break;
            }
        }
        if (target != null)
        {
            list.Remove(target);
        }

        PGResouceManage.Instance.DestroyRes(obj);
    }
    /// <summary>
    /// Returns null when the prefab is null or parenting fails. Otherwise it returns the new
    /// instance.
    /// </summary>
    public static GameObject AddChild(GameObject parent, GameObject uiObj, string soundPath = null, UIType type = UIType.UI_TYPE_DEFAULT, UIPageName pageType = UIPageName.None)
    {
        if (uiObj == null)
            return null;
        GameObject go = WSTools.AddChild(parent, uiObj);
        if (go == null)
            return null;

        //计算深度
        int depth = 0;
        // Default objects get the next free depth after compaction. Typed objects use the enum
        // value as their base.
        if (type == UIType.UI_TYPE_DEFAULT)
            depth = GetUIPanelDepthMax();
        else
            depth = (int)type;
        UIPanel[] items = go.GetComponentsInChildren<UIPanel>(true);
        foreach (UIPanel item in items)
        {
            // Each panel keeps its offset inside the prefab. For example, base 5 with a panel
            // depth of 2 gives 8, and UI_TYPE_MONEY with depth 0 gives 401.
            item.depth = depth + item.depth + 1;
        }

        // Only objects with a page type take part in SetViewStatus and tracked-page cleanup.
        if (pageType != UIPageName.None)
        {
            ResetViewInfo child = new ResetViewInfo();
            child._obj = go;
            child._pageType = pageType;
            Instance._viewList.Add(child);
        }

        // The coroutine always starts. An empty or null path ends it at once.
        Instance.StartCoroutine(Instance.PlaySound(soundPath));
        return go;
    }

    /// <summary>
    /// Waits for the clip to load into the result holder, plays it, then asks the resource manager
    /// to destroy it after the clip's length.
    /// </summary>
    public IEnumerator PlaySound(string soundPath)
    {
        if (string.IsNullOrEmpty(soundPath))
            yield break;
        PGResultObject refClipRes = new PGResultObject();
        yield return StartCoroutine(PGResouceManage.Instance.InstantiateRes(
        refClipRes, soundPath, ".mp3", typeof(AudioClip), true));
        AudioClip clip = (AudioClip)refClipRes.Obj;
        SoundManage.PlaySound(clip);
        PGResouceManage.Instance.DestroyRes(refClipRes.Obj, clip.length);
    }

    /// <summary>
    /// true restores each tracked page to its saved active state; false saves and hides them, then
    /// destroys untracked center-anchor children. Entries whose object is already gone are pruned
    /// either way. Hides nest (a talk over the formation or in the battle it leads to): only the
    /// outermost hide saves and hides, and only its show restores.
    /// </summary>
    public void SetViewStatus(bool status)
    {
        if (status)
        {
            // Example: two hides raise the count to 2. The first show lowers it to 1 and returns.
            // The second show resets it to 0 and restores the pages.
            if (_hideCount > 1)
            {
                _hideCount--;
                return;
            }
            _hideCount = 0;
        }
        else if (++_hideCount > 1)
        {
            // Nested hide: only the count rises, and the states saved by the outer hide stay
            // untouched.
            return;
        }
        List<ResetViewInfo> viewList = Instance._viewList;
        // Entries with destroyed objects are collected here and removed after the loops, which
        // index into viewList.
        List<ResetViewInfo> delList = new List<ResetViewInfo>();
        if (status)
        {
            for (int i = 0; i < viewList.Count; i++)
            {
                ResetViewInfo info = viewList[i];
                if (info._obj == null)
                {
                    delList.Add(info);
                    continue;
                }
                NGUITools.SetActive(info._obj, info._active);
            }
        }
        else
        {
            for (int i = 0; i < viewList.Count; i++)
            {
                ResetViewInfo info = viewList[i];
                if (info._obj == null)
                {
                    delList.Add(info);
                    continue;
                }
                // Objects carrying DontDestroyOnLoad are left as they are, and their saved state
                // is not updated.
                if (info._obj.GetComponent<DontDestroyOnLoad>() == null)
                {
                    info._active = info._obj.activeSelf;
                    NGUITools.SetActive(info._obj, false);
                }
            }

            //移除未在viewList里面的
            List<Transform> removeList = new List<Transform>();
            // Untracked center-anchor children are collected first and destroyed after the scan,
            // so the loop does not run over a changing child list.
            for (int i = 0; i < Instance._anchorCenter.transform.childCount; i++)
            {
                Transform child = Instance._anchorCenter.transform.GetChild(i);
                if (child.gameObject.GetComponent<DontDestroyOnLoad>() != null)
                    continue;

                bool isIn = false;
                for (int j = 0; j < viewList.Count; j++)
                {
                    ResetViewInfo info = viewList[j];
                    if (info._obj == child.gameObject)
                    {
                        isIn = true;
                        break;
                    }
                }
                if (!isIn)
                    removeList.Add(child);
            }

            for (int i = 0; i < removeList.Count; i++)
            {
                DelChild(removeList[i].gameObject);
            }
            removeList.Clear();
        }

        for (int i = 0; i < delList.Count; i++)
        {
            viewList.Remove(delList[i]);
        }
        delList.Clear();
    }

    /// <summary>
    /// On a scene load every anchor child goes through DestroyUI. Tracked pages survive hidden, and
    /// untracked ones are destroyed.
    /// </summary>
    void OnLevelWasLoaded(int nLevel)
    {
        //删除未使用的UI
        for (int i = 0; i < _anchorCenter.transform.childCount; i++)
        {
            DestroyUI(_anchorCenter.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < _anchorBottom.transform.childCount; i++)
        {
            DestroyUI(_anchorBottom.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < _anchorBottomLeft.transform.childCount; i++)
        {
            DestroyUI(_anchorBottomLeft.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < _anchorBottomRight.transform.childCount; i++)
        {
            DestroyUI(_anchorBottomRight.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < _anchorLeft.transform.childCount; i++)
        {
            DestroyUI(_anchorLeft.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < _anchorRight.transform.childCount; i++)
        {
            DestroyUI(_anchorRight.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < _anchorTop.transform.childCount; i++)
        {
            DestroyUI(_anchorTop.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < _anchorTopLeft.transform.childCount; i++)
        {
            DestroyUI(_anchorTopLeft.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < _anchorTopRight.transform.childCount; i++)
        {
            DestroyUI(_anchorTopRight.transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Skips persistent objects. A tracked page is hidden rather than destroyed, and its entry is
    /// dropped if the object compares as null. Anything untracked is destroyed with Destroy.
    /// </summary>
    private void DestroyUI(GameObject ui)
    {
        if (ui.GetComponent<DontDestroyOnLoad>() != null)
            return;
        ResetViewInfo info = FindChild(ui);
        if (info != null)
        {
            if (info._obj == null)
            {
                _viewList.Remove(info);
            }
            else
            {

                ui.SetActive(false);
            }
            return;
        }
        Destroy(ui);
    }

    /// <summary>
    /// Full reset: zeroes the window count, forgets every tracked page and destroys every child of
    /// all nine anchors, including persistent ones.
    /// </summary>
    public void CleanNode()
    {
        //重置游戏状态
        Game.getGame()._windowCount = 0;

        //清楚浏览数据
        _viewList.Clear();

        for (int i = 0; i < _anchorCenter.transform.childCount; i++)
        {
            Destroy(_anchorCenter.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < _anchorBottom.transform.childCount; i++)
        {
            Destroy(_anchorBottom.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < _anchorBottomLeft.transform.childCount; i++)
        {
            Destroy(_anchorBottomLeft.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < _anchorBottomRight.transform.childCount; i++)
        {
            Destroy(_anchorBottomRight.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < _anchorLeft.transform.childCount; i++)
        {
            Destroy(_anchorLeft.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < _anchorRight.transform.childCount; i++)
        {
            Destroy(_anchorRight.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < _anchorTop.transform.childCount; i++)
        {
            Destroy(_anchorTop.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < _anchorTopLeft.transform.childCount; i++)
        {
            Destroy(_anchorTopLeft.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < _anchorTopRight.transform.childCount; i++)
        {
            Destroy(_anchorTopRight.transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Adds the marker component that the hide and scene-load cleanup paths check before touching
    /// an object.
    /// </summary>
    public static void SetDontDestroyOnLoad(GameObject ui)
    {
        WSUITools.GetOrAddComponent<DontDestroyOnLoad>(ui);
    }

    /// <summary>
    /// Destroys each untracked child of all nine anchors through the resource manager. Unlike the
    /// scene-load path, the marker component gives no exemption here.
    /// </summary>
    public void CleanUnuseViews()
    {
        GameObject child;
        for (int i = 0; i < _anchorCenter.transform.childCount; i++)
        {
            child = _anchorCenter.transform.GetChild(i).gameObject;
            if (FindChild(child) == null)
                PGResouceManage.Instance.DestroyRes(child);
        }
        for (int i = 0; i < _anchorBottom.transform.childCount; i++)
        {
            child = _anchorBottom.transform.GetChild(i).gameObject;
            if (FindChild(child) == null)
                PGResouceManage.Instance.DestroyRes(child);
        }
        for (int i = 0; i < _anchorBottomLeft.transform.childCount; i++)
        {
            child = _anchorBottomLeft.transform.GetChild(i).gameObject;
            if (FindChild(child) == null)
                PGResouceManage.Instance.DestroyRes(child);
        }
        for (int i = 0; i < _anchorBottomRight.transform.childCount; i++)
        {
            child = _anchorBottomRight.transform.GetChild(i).gameObject;
            if (FindChild(child) == null)
                PGResouceManage.Instance.DestroyRes(child);
        }
        for (int i = 0; i < _anchorLeft.transform.childCount; i++)
        {
            child = _anchorLeft.transform.GetChild(i).gameObject;
            if (FindChild(child) == null)
                PGResouceManage.Instance.DestroyRes(child);
        }
        for (int i = 0; i < _anchorRight.transform.childCount; i++)
        {
            child = _anchorRight.transform.GetChild(i).gameObject;
            if (FindChild(child) == null)
                PGResouceManage.Instance.DestroyRes(child);
        }
        for (int i = 0; i < _anchorTop.transform.childCount; i++)
        {
            child = _anchorTop.transform.GetChild(i).gameObject;
            if (FindChild(child) == null)
                PGResouceManage.Instance.DestroyRes(child);
        }
        for (int i = 0; i < _anchorTopLeft.transform.childCount; i++)
        {
            child = _anchorTopLeft.transform.GetChild(i).gameObject;
            if (FindChild(child) == null)
                PGResouceManage.Instance.DestroyRes(child);
        }
        for (int i = 0; i < _anchorTopRight.transform.childCount; i++)
        {
            child = _anchorTopRight.transform.GetChild(i).gameObject;
            if (FindChild(child) == null)
                PGResouceManage.Instance.DestroyRes(child);
        }
    }
}
