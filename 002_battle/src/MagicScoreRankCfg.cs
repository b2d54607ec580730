/// <summary>
/// 格式： 赛季ID	rank区间
/// 		1	1，1
/// 
/// </summary>
public class MagicScoreRankCfg {

    private int stageId;
    /// <summary>
    /// MagicScoreRankCfgHelper treats this as the upper bound of a rank band and expects rows in
    /// ascending order.
    /// </summary>
    private int rankEnd;
    /// <summary>
    /// getCurrentReward splits this into comma-separated "id~count" items.
    /// </summary>
    private string reward;
    private int emailId;

    public MagicScoreRankCfg() {

    }

    public int StageId {
        get { return stageId; }
    }

    public int RankEnd {
        get { return rankEnd; }
    }

    public string Reward {
        get { return reward; }
    }

    public int EmailId {
        get { return emailId; }
    }
}
