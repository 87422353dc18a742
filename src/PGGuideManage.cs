using System.Collections.Generic;

/// <summary>
/// The player's tutorial state. RefreshGuide picks the first guide of the guide table that is
/// not finished, whose level is reached and whose required guide is finished; it runs in steps
/// from 1 until FinishCurGuide, and SendGuideFinish tells the server.
/// </summary>
public class PGGuideManage
{
    /// <summary>
    /// A guide meant for a level this far below the player's is skipped.
    /// </summary>
    private const int SkipLevelGap = 5;

    public WSGuideInfo _curGuide = null;
    public bool _findNpc = false;
    public bool _justFinishGuide = false;

    private int _step = 1;
    private List<int> _finishList = new List<int>();

    public void RefreshGuide()
    {
        if (_curGuide != null)
        {
            return;
        }
        int level = Game.getGame()._playerInfo._level;
        foreach (WSGuideInfo info in Game.getGame()._wsGuideContainer._prototypeList)
        {
            if (_finishList.Contains(info._id) || level < info._needLevel)
            {
                continue;
            }
            if (info._needGuide > 0 && !_finishList.Contains(info._needGuide))
            {
                continue;
            }
            _curGuide = info;
            _step = 1;
            _findNpc = false;
            return;
        }
    }

    /// <summary>
    /// The guides the server says the player has finished, so that RefreshGuide passes them by.
    /// </summary>
    public void SetFinishList(List<int> guideIds)
    {
        _finishList = new List<int>(guideIds);
    }

    public bool CheckCurGuide(WSGuideType type)
    {
        return _curGuide != null && _curGuide._type == type;
    }

    public bool CheckCurGuide(WSGuideType type, int step)
    {
        return CheckCurGuide(type) && _step == step;
    }

    public void SetStep(int step)
    {
        _step = step;
    }

    public void FinishCurGuide()
    {
        if (_curGuide != null && !_finishList.Contains(_curGuide._id))
        {
            _finishList.Add(_curGuide._id);
        }
        _curGuide = null;
        _step = 1;
        _findNpc = false;
    }

    public void SendGuideFinish()
    {
        if (_curGuide == null)
        {
            return;
        }
        ixteTro.GuideFinishRequest request = new ixteTro.GuideFinishRequest();
        request.guideId = _curGuide._id;
        Game.getGame().SendRequest(CMD.GUIDE_FINISH, request, false);
    }

    public bool NeedSkipGuide()
    {
        return _curGuide != null && _curGuide._needLevel > 0
            && Game.getGame()._playerInfo._level > _curGuide._needLevel + SkipLevelGap;
    }

    /// <summary>
    /// True when the current guide belongs to the stage just fought, so the stage map must stay
    /// open for it.
    /// </summary>
    public bool NeedStageBoxGuide()
    {
        BattleInfo battle = Game.getGame()._battleInfo;
        return _curGuide != null && _curGuide._needStage > 0 && battle != null && battle._stageId == _curGuide._needStage;
    }

    /// <summary>
    /// True when a guide not yet finished is bound to this stage.
    /// </summary>
    public bool NeedStageGuide(int stageId)
    {
        foreach (WSGuideInfo info in Game.getGame()._wsGuideContainer._prototypeList)
        {
            if (info._needStage == stageId && !_finishList.Contains(info._id))
            {
                return true;
            }
        }
        return false;
    }
}
