/*
 * One reward tier of the charge-rank table. RankEnd and the raw Reward text come from config.
 * MinRank, MaxRank and the Rewards map of item id to count are filled in by
 * ActivityChargeRankSubCfgHelper.ReLoad.
 */
using System.Collections.Generic;
public class ActivityChargeRankSubCfg
{
    private int id;
    private int rankEnd;
    private string reward;
    private int emailId;
    private int minRank;
    private int maxRank;
    /// <summary>
    /// Starts empty and is added to during reload; its keys are item ids.
    /// </summary>
    private Dictionary<int, int> rewards = new Dictionary<int, int>();

    public int Id
    {
        get { return id; }
    }

    public int RankEnd
    {
        get { return rankEnd; }
        set { rankEnd = value; }
    }

    public string Reward
    {
        get { return reward; }
        set { reward = value; }
    }

    public int EmailId
    {
        get { return emailId; }
        set { emailId = value; }
    }

    public int MinRank
    {
        get { return minRank; }
        set { minRank = value; }
    }

    public int MaxRank
    {
        get { return maxRank; }
        set { maxRank = value; }
    }

    public Dictionary<int, int> Rewards
    {
        get { return rewards; }
        set { rewards = value; }
    }
}
