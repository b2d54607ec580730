/// <summary>
/// Read-only personal competition totals: total score, total wins, current and best win streaks,
/// and the guild score collected at the player's fighting slot. No constructor or setter is
/// present. GCompMemberDataHolder stores this object and subtracts successive Score values to get
/// the points just earned.
/// </summary>
public class GCompMember
{

    /// <summary>
    /// 参加武道大会获得的总积分
    /// </summary>
    private int score;

    /// <summary>
    /// 活动期间总胜利次数
    /// </summary>
    private int totalWinTimes;

    /// <summary>
    /// 当前连胜
    /// </summary>
    private int continueWins;

    /// <summary>
    /// 历史最高连胜
    /// </summary>
    private int maxContinueWins;

    /// <summary>
    /// 公会出战位置累计公会积分
    /// </summary>
    private int groupScore;

    #region 属性

    public int Score
    {
        get
        {
            return score;
        }
    }
    public int TotalWinTimes
    {
        get
        {
            return totalWinTimes;
        }
    }

    public int ContinueWins
    {
        get
        {
            return continueWins;
        }
    }

    public int MaxContinueWins
    {
        get
        {
            return maxContinueWins;
        }
    }

    public int GroupScore
    {
        get
        {
            return groupScore;
        }
    }

    #endregion
}
