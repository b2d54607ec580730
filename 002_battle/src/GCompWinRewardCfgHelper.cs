/*
 * Loads the consecutive-win rank reward table and filters it down to one match type for display.
 */
using System.Collections.Generic;

public class GCompWinRewardCfgHelper : ICfgHelper<GCompWinRewardCfgHelper, PersonalContinueWinRankRewardCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_GCompWinRewardCfg);
    }

    public List<PersonalContinueWinRankRewardCfg> GetOneTypeCfgs()
    {
        List<PersonalContinueWinRankRewardCfg> rewards = new List<PersonalContinueWinRankRewardCfg>();
        List<PersonalContinueWinRankRewardCfg> list = GetAllCfg();
        for (int i = 0; i < list.Count; i++)
        {
            // Keeps rows whose MatchType is 1, preserving table order; the call returns an empty
            // new list when none match.
            if (list[i].MatchType == 1)
            {
                rewards.Add(list[i]);
            }
        }
        return rewards;
    }
}
