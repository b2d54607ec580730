/*
 * Two config helpers, one for the card type table and one for the tier table. Each ReLoad loads
 * its table from the path held in ConfigMgr.
 */
using UnityEngine;

public class ActivityTimeCardCfgHelper :ICfgHelper<ActivityTimeCardCfgHelper,ActivityTimeCardTyepCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_ActivityTimeCardCfg, null);
    }

    /// <summary>
    /// Returns the first loaded row, so the type table must have at least one row. The rule view
    /// reads its texts and offsets through this method.
    /// </summary>
    public ActivityTimeCardTyepCfg GetOnlyOneCfg()
    {
        return this.GetAllCfg()[0];
    }
}

public class ActivityTimeCardSubItemCfgHelper :ICfgHelper<ActivityTimeCardSubItemCfgHelper,ActivityTimeCardTypeSubItemCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_ActivityTimeCardSubItemCfg, null);
    }
}
