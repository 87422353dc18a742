/*
 * Plays a list of iTween parameter tables one after another on a target object, like a queue. Run
 * copies the list and starts a coroutine that applies the first table, waits for its time plus
 * delay, then restarts itself for the next table. When the list is empty, it calls the callback
 * with null and destroys its own GameObject.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 移动列表控制
/// 相当于把 iTween 按照一定的顺序串起来，播放效果像一个队列
/// </summary>
public class iTweenQueue : MonoBehaviour {

    private GameObject _target;
    private List<Hashtable> _htlist = new List<Hashtable>();
    /// <summary>
    /// Seconds the next step waits before acting; it is 0 for the first step.
    /// </summary>
    private float _waitSeconds = 0;
    private OnDelegateWithGO _callback;

    // Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// 移动
    /// </summary>
    /// <param name="target">目标</param>
    /// <param name="hlist">路点列表</param>
    /// <param name="callback">回调</param>
    public void Run(GameObject target, List<Hashtable> hlist, OnDelegateWithGO callback=null)
    {
        _target = target;
         _htlist.Clear();

        for (int i = 0; i < hlist.Count; i++)
        {
            _htlist.Add(hlist[i]);
        }

        _callback = callback;

        StartCoroutine("RunCycle");
    }

    /// <summary>
    /// Every table must hold "time" as a boxed float, because it is unboxed directly. A table with
    /// no path, position or rotation only waits. Removing index 0 after StartCoroutine still keeps
    /// the order, because the new coroutine first yields on WaitForSeconds before it reads the
    /// list.
    /// </summary>
    private IEnumerator RunCycle()
    {
        yield return new WaitForSeconds(_waitSeconds);
        
        if (_htlist.Count > 0)
        {
            Hashtable ht = _htlist[0];
            if (ht.Contains("path") || ht.Contains("position"))
                iTween.MoveTo(_target, ht);
            if (ht.Contains("rotation"))
                iTween.RotateTo(_target, ht);
            _waitSeconds = (float)ht["time"];
            if (ht.Contains("delay"))
                _waitSeconds += (float)ht["delay"];
            StartCoroutine("RunCycle");
            _htlist.RemoveAt(0);
        }
        else
        {
            if (_callback != null)
                _callback(null);
            _waitSeconds = 0;
            Destroy(gameObject);
        }
    }
}
