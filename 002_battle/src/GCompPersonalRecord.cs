/// <summary>
/// Read-only record of one player: name, avatar, score, win streak and the points contributed to
/// their own guild. The five-argument constructor sets every field in parameter order, and the
/// empty one leaves strings null and numbers 0. There are no setters, so changing a value means
/// building a new record.
/// </summary>
public class GCompPersonalRecord
{
    // 用户名
    private string name;

    // 头像
    private string headIcon;

    // 积分
    private int score;

    // 连胜次数
    private int continueWin;

    // 在自己公会中贡献的积分
    private int groupScore;

    public GCompPersonalRecord(string name, string headIcon, int score, int continueWin, int groupScore)
    {
        this.name = name;
        this.headIcon = headIcon;
        this.score = score;
        this.continueWin = continueWin;
        this.groupScore = groupScore;
    }

    public GCompPersonalRecord()
    { 
    }

    public int GroupScore
    {
        get
        {
            return groupScore;
        }
    }
    public string Name
    {
        get
        {
            return name;
        }
    }

    public string HeadIcon
    {
        get
        {
            return headIcon;
        }
    }

    public int Score
    {
        get
        {
            return score;
        }
    }

    public int ContinueWin
    {
        get
        {
            return continueWin;
        }
    }
}
