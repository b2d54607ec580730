/*
 * Config row for kill ranking rewards, exposing its raw rank, icon and gift strings through the
 * reward item interface.
 */
using System.Collections.Generic;

public class PersonalKillRankRewardCfg : IGCompRewardItem
{

    #region 属性
    public int MatchType
    {
        get
        {
            return matchType;
        }
    }

    public string Desc
    {
        get
        {
            // Always null for this row type.
            return null;
        }
    }

    public string IconName
    {
        get
        {
            return icon;
        }
    }

    public RankFromTo Ranking
    {
        get
        {
            // Ranking and RewardList are recomputed by GCompUtil from the rank and giftId strings
            // on every read rather than cached.
            return GCompUtil.ConvertRanking(rank);
        }
    }

    public System.Collections.Generic.List<ActivityCfgGoods> RewardList
    {
        get
        {
            return GCompUtil.CfgRewardToGoods(giftId);
        }
    }
    #endregion

    #region 数据
    private string rank;
    private string icon;
    private string giftId;
    private int matchType;
    #endregion
}
