/*
 * Loads the personal kill rank reward table and returns the rows of one match type.
 */
using System.Collections.Generic;

public class GCompKillRewardCfgHelper : ICfgHelper<GCompKillRewardCfgHelper, PersonalKillRankRewardCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_GCompKillRewardCfg);
    }

    public List<PersonalKillRankRewardCfg> GetOneTypeCfgs()
    {
        List<PersonalKillRankRewardCfg> rewards = new List<PersonalKillRankRewardCfg>();
        List<PersonalKillRankRewardCfg> list = GetAllCfg();
        for (int i = 0; i < list.Count; i++)
        {
            // Keeps rows whose MatchType is 1, in table order; the result is an empty list when
            // none match.
            if (list[i].MatchType == 1)
            {
                rewards.Add(list[i]);
            }
        }
        return rewards;
    }
}
