namespace ixteTro
{
    /// <summary>
    /// A general's rank, counted up from 0; higher ranks come as numbers from the server and the
    /// card quality table. NORMAL is the plain frame of a general that has no rank of its own, the
    /// same as rank 0.
    /// </summary>
    public enum OfficerQualityLevel
    {
        OFFICERQUALITYLEVEL_LV_0 = 0,
        NORMAL = 0
    }
}
