using System.Collections.Generic;

/// <summary>
/// 个人赛个人奖励/团赛积分奖励配置项（对应配置文档GroupCompetitionScoreReward）
/// </summary>
public class GCompScoreRewardCfg : IGCompRewardItem
{
    /// <summary>
    /// 赛制（详见枚举MatchType）
    /// </summary>
	private int matchType;

    /// <summary>
    /// 排名区间
    /// </summary>
    private string rank;

    /// <summary>
    /// 图标名字
    /// </summary>
    private string icon;

    /// <summary>
    /// 奖励Id
    /// </summary>
    private string giftId;
    /// <summary>
    /// 排名区间
    /// </summary>
    /// <returns></returns>
    public RankFromTo Ranking {
        // Parsed again on every read, like RewardList.
        get { return GCompUtil.ConvertRanking(rank); }
    }

    /// <summary>
    /// 奖励集合
    /// </summary>
    public List<ActivityCfgGoods> RewardList
    {
        get { return GCompUtil.CfgRewardToGoods(giftId); }
    }

    public string Desc{
        get { return null; }
    }

    public string IconName {
        get { return icon; }
    }

    public int MatchType
    {
        get { return matchType; }
    }
}
