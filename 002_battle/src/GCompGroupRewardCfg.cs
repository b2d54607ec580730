/*
 * Team reward config row keyed by a rank-range string. Ranking and RewardList are converted
 * through GCompUtil on every read, Desc is null and IconName returns the stored icon.
 */
using System.Collections.Generic;

/// <summary>
/// 团赛团队奖励配置项（对应配置文档GroupCompetitionTeamReward）
/// </summary>
public class GCompGroupRewardCfg : IGCompRewardItem
{
	private string rank;//排名区间

	private string icon;//排名区间图标名字

	private string giftId;//奖励ID

    public string Desc {
        get { return null; }
    }

    public string IconName {
        get { return icon; }
    }

    public RankFromTo Ranking {
        get { return GCompUtil.ConvertRanking(rank); }
    }

    public List<ActivityCfgGoods> RewardList {
        get { return GCompUtil.CfgRewardToGoods(giftId); }
    }
}
