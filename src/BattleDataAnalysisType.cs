/// <summary>
/// The kind of fight an analysis covers: an ordinary fight or a team war.
/// </summary>
public enum BattleDataAnalysisType
{
    Normal = 0,
    Team_War = 1,
}
