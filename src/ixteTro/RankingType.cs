namespace ixteTro
{
    /// <summary>
    /// Ranking page tab, passed to RankingPanel.Init as a number (the town button opens tab 1).
    /// </summary>
    public enum RankingType
    {
    }
}
