using System.Collections.Generic;

/// <summary>
/// Rank reward lookups by the parent event id, returned in table order. The caller sorts by Id.
/// </summary>
public class ActivityLimitHeroRankCfgHelper : ICfgHelper<ActivityLimitHeroRankCfgHelper, ActivityLimitHeroRankCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_ActivityLimitHeroRankCfg);
    }

    public List<ActivityLimitHeroRankCfg> GetRankCfgsByParentId(string parentId)
    {
        var all = GetAllCfg();
        var cfgs = new List<ActivityLimitHeroRankCfg>();

        for (int i = 0; i < all.Count; i++)
        {
            var cfg = all[i];
            if (cfg.Parentid == parentId)
            {
                cfgs.Add(cfg);
            }
        }
        return cfgs;
    }
}
