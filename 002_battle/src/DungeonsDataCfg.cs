/// <summary>
/// 关卡数据
/// 格式：
///   关卡ID 步骤ID   胜利条件    宝箱ID(副本内宝箱的效果在副本表)  HiBoxID 敌人编组ID 分数  星级奖励 副本ID  掉落列表(指本关内开启宝箱的掉落情况)
///         1    1~4   1条件   木盒1   金盒1   1-1~1-3    2000 1000 Daily 3,30000|4,3|1-7, 100000
/// </summary>
public class DungeonsDataCfg {
    

    /// <summary>
    /// Every field is read through a getter only, and nothing in this class assigns them.
    /// </summary>
    private int stageId;
    private int levelId;
    /// <summary>
    /// The box, enemy and drop columns are kept as raw text. No parsing happens here, so any
    /// splitting of values such as "1-1~1-3" or "3,30000|4,3" is left to the code that reads them.
    /// </summary>
    private string coBox;
    private string hiBox;
    private string enimy;
    private int score;
    /// <summary>
    /// Per the summary's example row, starReward and copyId sit beside score as plain ints.
    /// </summary>
    private int starReward;
    private int copyId;
    private string drop;

    public DungeonsDataCfg()
    {

    }

    public int StageId
    {
        get { return stageId; }
    }

    public int LevelId
    {
        get { return levelId; }
    }

    public string CoBox
    {
        get { return coBox; }
    }

    public string HiBox
    {
        get { return hiBox; }
    }

    public string Enimy
    {
        get { return enimy; }
    }

    public int Score
    {
        get { return score; }
    }

    public int StarReward
    {
        get { return starReward; }
    }

    public int CopyId
    {
        get { return copyId; }
    }

    public string Drop
    {
        get { return drop; }
    }
}
