using System.Collections.Generic;

/// <summary>
/// 团赛连胜宝箱奖励配置（对应配置文档GroupCompetitionContinueWinRankReward）
/// </summary>
public class PersonalContinueWinRankRewardCfg : IGCompRewardItem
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
	/// 奖励ID
	/// </summary>
	private string giftId;

    /// <summary>
	/// 赛制（详见枚举MatchType）
	/// </summary>
	public int MatchType
    {
        get { return matchType; }
    }
    /// <summary>
    /// 排名区间
    /// </summary>
    public RankFromTo Ranking {
        get { return GCompUtil.ConvertRanking(rank); }
    }

    /// <summary>
    /// 描述
    /// </summary>
    public string Desc {
        get { return null; }
    }

    /// <summary>
    /// 图片名字
    /// </summary>
    public string IconName {
        get { return icon; }
    }

    /// <summary>
    /// 奖励列表
    /// </summary>
    public List<ActivityCfgGoods> RewardList {
        get { return GCompUtil.CfgRewardToGoods(giftId); }
    }
}
