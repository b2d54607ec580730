/*
 * Loads ranking rows from a configured path and tests whether a ranking type has a row, using the
 * enum's integer value as a string key.
 */
using UnityEngine;

public class RankingCfg
{
    public int rankId;
    public int parentId;
    public string title;
    public string accountTime;
    public int limitLevel;
    public int rankNum;
}

public class RankingCfgHelper : ICfgHelper<RankingCfgHelper, RankingCfg>
{
    public RankingCfgHelper()
    {
    }

    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_RankingCfg);
    }

    public bool Contains(eRankingType rankType)
    {
        return ContainsKey(((int)rankType).ToString());
    }
}
