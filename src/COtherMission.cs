/// <summary>
/// A branch or daily mission.
/// </summary>
public class COtherMission : CMissionBase
{
}
