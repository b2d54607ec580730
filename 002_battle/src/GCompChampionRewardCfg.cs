/*
 * Reward config row for a group position. Desc is that position's name from GCompUtil, IconName is
 * empty, Ranking is null, and RewardList is rebuilt from rewardId through GCompUtil on every read.
 */
using System.Collections.Generic;

/// <summary>
/// 团赛总冠军奖励配置项（对应配置文档GroupCompetitionReward）
/// </summary>
public class GCompChampionRewardCfg : IGCompRewardItem
{
    private int position;//职位枚举

    private string rewardId;//奖励ID

    public int Position
    {
        get { return position; }
    }

    public string Desc
    {
        get
        {
            return GCompUtil.GetGroupPositionName(position);
        }
    }

    public string IconName
    {
        get
        {
            return string.Empty;
        }
    }

    public RankFromTo Ranking
    {
        get { return null; }
    }

    public List<ActivityCfgGoods> RewardList
    {
        get
        {
            return GCompUtil.CfgRewardToGoods(rewardId);
        }
    }
}
