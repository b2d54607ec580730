/*
 * Post-processes the reward tiers after loading. It sorts them by Id, gives each tier an inclusive
 * rank range that runs from just past the previous tier's RankEnd up to its own, and parses the
 * reward text into item counts. GetRankSubCfg then searches those ranges.
 */
using System;
using System.Collections.Generic;

public class ActivityChargeRankSubCfgHelper : ICfgHelper<ActivityChargeRankSubCfgHelper, ActivityChargeRankSubCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_ActivityChargeRankSubCfg, null);
        List<ActivityChargeRankSubCfg> cfgList = GetAllCfg();
        cfgList.Sort(delegate(ActivityChargeRankSubCfg x, ActivityChargeRankSubCfg y)
                     {
                         return x.Id.CompareTo(y.Id);
                     });
        // Lower bound of the next tier. With RankEnd values 1, 2, 3 and 10, the ranges come out as
        // 0–1, 2–2, 3–3 and 4–10.
        int temp = 0;
        for (int i = 0; i < cfgList.Count; i++)
        {
            ActivityChargeRankSubCfg cfg = cfgList[i];
            cfg.MinRank = temp;
            cfg.MaxRank = cfg.RankEnd;
            // Reward must be non-null here. Text like 1001~5,1002~10 becomes {1001:5, 1002:10}. A
            // part without exactly one tilde is skipped, and an unparsable number becomes 0.
            string[] content = cfg.Reward.Split(',');
            Dictionary<int, int> dict = cfg.Rewards;
            for (int j = 0; j < content.Length; j++)
            {
                string[] rewardInfo = content[j].Split('~');
                int itemId;
                int count;
                if (rewardInfo.Length == 2)
                {
                    int.TryParse(rewardInfo[0], out itemId);
                    int.TryParse(rewardInfo[1], out count);
                    // Dictionary.Add throws if the same item id appears twice in one tier.
                    dict.Add(itemId, count);
                }
            }
            temp = cfg.RankEnd+1;
        }
    }
    
    public static ActivityChargeRankSubCfg GetRankSubCfg(int rank)
    {
        List<ActivityChargeRankSubCfg> cfgList = ActivityChargeRankSubCfgHelper.instance.GetAllCfg();
        for (int i = 0; i < cfgList.Count; i++)
        {
            ActivityChargeRankSubCfg subCfg = cfgList[i];

            // Returns the first tier whose range holds the rank, or null past the last RankEnd.
            // Rank 0 lands in the first tier because its MinRank is 0.
            if (subCfg.MinRank <= rank && subCfg.MaxRank >= rank)
            {
                return subCfg;
            }
        }
        return null;
    }
}
