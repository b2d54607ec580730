/// <summary>
/// 所有战力加起来的总和
/// </summary>
public class GCompGroupScore
{
    private string groupId;
    private int score;
    private string groupIcon;
    private string groupName;

    /// <summary>
    /// Match outcome for this guild, exposed read-only through BattleResult; neither constructor
    /// sets it.
    /// </summary>
    private GCompBattleResult battleResult;

    /// <summary>
    /// Sets only score and icon. Group id, name and battle result keep their default values in
    /// instances built this way.
    /// </summary>
    public GCompGroupScore(int score, string groupIcon)
    {
        this.score = score;
        this.groupIcon = groupIcon;
    }

    public GCompGroupScore()
    { 
    }


    public string GroupName
    {
        get
        {
            return groupName;
        }
    }

    /// <summary>
    /// 比赛结果
    /// </summary>
    public GCompBattleResult BattleResult
    {
        get
        {
            return battleResult;
        }
       
    }

    public string GroupId
    {
        get
        {
            return groupId;
        }
    }

    public int Score
    {
        get
        {
            return score;
        }
    }

    public string GroupIcon
    {
        get
        {
            return groupIcon;
        }
    }

}
