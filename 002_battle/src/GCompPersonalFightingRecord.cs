/// <summary>
/// One line of a live broadcast: attacking and defending guild names, the current win streak, the
/// personal and guild scores at broadcast time, and a battle result. The five-argument constructor
/// maps nameA to the attacker and nameB to the defender, but it does not set battleResult, which
/// keeps its default. The empty constructor leaves every field at its default. All properties are
/// read-only.
/// </summary>
public class GCompPersonalFightingRecord
{

    //进攻方公会
    private string offendName;
    //防守方公会
    private string defendName;
    //当前连胜
    private int continueWin;
    //播报时个人积分
    private int personalScore;
    //播报时公会积分
    private int groupScore;

    private GCompBattleResult battleResult;
    public GCompPersonalFightingRecord()
    { 
    }
    public GCompPersonalFightingRecord(string nameA, string nameB, int win, int score, int groupScore)
    {
        offendName = nameA;
        defendName = nameB;
        continueWin = win;
        personalScore = score;
        this.groupScore = groupScore;
    }
    
    #region 属性

    public GCompBattleResult BattleResult
    {
        get
        {
            return battleResult;
        }
    }
    public string OffendName
    {
        get
        {
            return offendName;
        }
    }

    public string DefendName
    {
        get
        {
            return defendName;
        }
    }

    public int ContinueWin
    {
        get
        {
            return continueWin;
        }
    }

    public int PersonalScore
    {
        get
        {
            return personalScore;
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
