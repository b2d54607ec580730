/// <summary>
/// Holds four settable integer battle counters and has no logic.
/// </summary>
public class MyScore
{
    public int CurSteak { get; set; }
    public int HighestSteak { get; set; }
    public int PersonalKill { get; set; }
    public int PersonalScore { get; set; }
}
