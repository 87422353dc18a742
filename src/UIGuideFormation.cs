using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The fixed-position formation guide: shows its steps one click at a time. Each step is handed to
/// the formation, which unlocks the next click once it has set the step up; after the last step
/// the finish callback runs and the guide closes.
/// </summary>
public class UIGuideFormation : MonoBehaviour
{
    public UILabel _label;
    public bool _clickLock = false;

    private OnDelegateWithInt _updateCallback;
    private OnDelegateWithNoArgs _finishCallback;
    private List<WSGuideFormationInfo> _infoList;
    private List<Vector3> _posList;
    private List<bool> _sideList;
    private int _index = 0;

    public void Init(OnDelegateWithInt updateCallback, OnDelegateWithNoArgs finishCallback, List<WSGuideFormationInfo> infoList, List<Vector3> posList, List<bool> sideList)
    {
        _updateCallback = updateCallback;
        _finishCallback = finishCallback;
        _infoList = infoList;
        _posList = posList;
        _sideList = sideList;
        _index = 0;
        NextStep();
    }

    void OnClick()
    {
        if (!_clickLock)
        {
            NextStep();
        }
    }

    private void NextStep()
    {
        _index++;
        if (_index > _infoList.Count)
        {
            if (_finishCallback != null)
            {
                _finishCallback();
            }
            Destroy(gameObject);
            return;
        }
        _label.text = _infoList[_index - 1]._intro;
        _label.transform.localPosition = _posList[_index - 1];
        _label.transform.localScale = new Vector3(_sideList[_index - 1] ? 1 : -1, 1, 1);
        _clickLock = true;
        if (_updateCallback != null)
        {
            _updateCallback(_index);
        }
    }
}
