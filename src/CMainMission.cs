/// <summary>
/// The main story mission: _baseData is the current one, dropResult its award once finished,
/// and _nextData the one that follows; GoToNext moves on after the award was shown.
/// </summary>
public class CMainMission : CMissionBase
{
    public WSMainMissionInfo _baseData = null;
    public WSMainMissionInfo _nextData = null;
    public ixteTro.DropResult dropResult = null;

    public void GoToNext()
    {
        _baseData = _nextData;
        _nextData = null;
        dropResult = null;
        _isFinish = false;
    }
}
