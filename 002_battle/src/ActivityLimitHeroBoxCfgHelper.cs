using System.Collections.Generic;

/// <summary>
/// Chest lookups by the parent event id, with entries returned in table order.
/// </summary>
public class ActivityLimitHeroBoxCfgHelper : ICfgHelper<ActivityLimitHeroBoxCfgHelper, ActivityLimitHeroBoxCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_ActivityLimitHeroBoxCfg);
    }

    /// <summary>
    /// Returns an empty list when no row matches parentId.
    /// </summary>
    public List<ActivityLimitHeroBoxCfg> GetBoxCfgsByParentId(string parentId)
    {
        var all = GetAllCfg();
        var cfgs = new List<ActivityLimitHeroBoxCfg>();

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

    /// <summary>
    /// Thresholds are returned unsorted, in table order. SetSliderValue needs them ascending.
    /// </summary>
    public List<int> GetScores(string parentId)
    {
        var all = GetAllCfg();
        var cfgs = new List<int>();

        for (int i = 0; i < all.Count; i++)
        {
            var cfg = all[i];
            if (cfg.Parentid == parentId)
            {
                cfgs.Add(cfg.Integral);
            }
        }
        return cfgs;
    }
}
