/*
 * Loads the score reward table and returns only the rows of one match type, leaving the full table
 * untouched.
 */
using System.Collections.Generic;

public class GCompScoreRewardCfgHelper : ICfgHelper<GCompScoreRewardCfgHelper, GCompScoreRewardCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_GCompScoreRewardCfg);
    }

    public List<GCompScoreRewardCfg> GetOneTypeCfgs()
    {
        List<GCompScoreRewardCfg> rewards = new List<GCompScoreRewardCfg>();
        List<GCompScoreRewardCfg> list = GetAllCfg();
        for (int i = 0; i < list.Count; i++)
        {
            // Rows with MatchType 1 are kept in table order; a new list is built on each call, and
            // it is empty when no row matches.
            if (list[i].MatchType == 1)
            {
                rewards.Add(list[i]);
            }
        }
        return rewards;
    }
}
