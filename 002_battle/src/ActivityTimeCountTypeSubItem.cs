/*
 * Represents one tier of a time-count activity: its config id, a progress count and a taken flag.
 * The tier's config row is looked up from ActivityTimeCountTypeSubCfgHelper on every access.
 * GetPreCfgsAccumulativeTime sums the counts of the earlier rows that belong to the same activity,
 * which the timer uses as the base for accumulated time.
 */
using DataSyn;

public class ActivityTimeCountTypeSubItem
{
    string cfgId;
    int count;
    bool taken;

    public string CfgId
    {
        get { return cfgId; }
        set
        {
            cfgId = value;
        }
    }

    public int Count
    {
        get { return count; }
    }

    public bool Taken
    {
        get { return taken; }
    }

    /// <summary>
    /// When the id is unknown, text entry "325" is logged as an error, and the lookup result is
    /// still returned.
    /// </summary>
    public ActivityTimeCountTypeSubCfg Cfg
    {
        get
        {
            ActivityTimeCountTypeSubCfg cfg = ICfgHelper<ActivityTimeCountTypeSubCfgHelper, ActivityTimeCountTypeSubCfg>.instance.GetCfg(cfgId);
            if (cfg == null)
            {
                GameDebug.LogError(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("325").Text);
            }
            return ICfgHelper<ActivityTimeCountTypeSubCfgHelper, ActivityTimeCountTypeSubCfg>.instance.GetCfg(cfgId);
        }
    }

    /// <summary>
    /// 获取之前的表中的次数的总和
    /// </summary>
    /// <returns></returns>
    public int GetPreCfgsAccumulativeTime()
    {
        // Walks the table's own row order, not the sorted sub item order, and stops at this tier's
        // row; with same-activity counts 300, 600 and 900, the third tier gets 900.
        int countDown = 0;
        var allCfg = ICfgHelper<ActivityTimeCountTypeSubCfgHelper, ActivityTimeCountTypeSubCfg>.instance.GetAllCfg();
        for (int i = 0; i < allCfg.Count; i++)
        {
            if (allCfg[i].Id == Cfg.Id)
            {
                break;
            }
            // Only the tiers of this tier's own activity count; the table holds other activities' too.
            if (allCfg[i].ParentCfg == Cfg.ParentCfg)
            {
                countDown += allCfg[i].Count;
            }
        }
        return countDown;
    }
}
