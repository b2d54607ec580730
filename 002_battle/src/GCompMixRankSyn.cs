/// <summary>
/// Entry in a combined ranking that holds a user's name, score, kills, win streak and rank. It can
/// be built empty or filled through the six-argument constructor. Id returns userId, so entries are
/// identified by user. Rank is the only value with a setter, so it can be changed after
/// construction.
/// </summary>
public class GCompMixRankSyn : SynItem
{
    private string userId;
    private string userName;
    private int score;
    private int kill;
    private int continueWin;
    private int rank;

    public GCompMixRankSyn()
    {
    }

    public GCompMixRankSyn(string userId, string userName, int score, int kill, int continueWin, int rank)
    {
        this.userId = userId;
        this.score = score;
        this.userName = userName;
        this.kill = kill;
        this.continueWin = continueWin;
        this.rank = rank;
    }

    public string Id
    {
        get
        {
            return userId;
        }
    }

    public string UserId
    {
        get { return userId; }
    }

    public string UserName
    {
        get
        {
            return userName;
        }
    }

    public int Score
    {
        get
        {
            return score;
        }
    }

    public int Kill
    {
        get
        {
            return kill;
        }
    }

    public int ContinueWin
    {
        get
        {
            return continueWin;
        }
    }

    public int Rank
    {
        get
        {
            return rank;
        }
        set
        {
            rank = value;
        }
    }
}
