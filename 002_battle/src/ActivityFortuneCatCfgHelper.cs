/*
 * Two config helpers that reload the fortune cat activity table and its sub-entry table from the
 * paths held by ConfigMgr.
 */
using GameFramework;
using UnityEngine;

public class ActivityFortuneCatCfgHelper : ICfgHelper<ActivityFortuneCatCfgHelper, ActivityFortuneCatTypeCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_ActivityFortuneCatCfg);
    }
}

public class ActivityFortuneCatSubCfgHelper : ICfgHelper<ActivityFortuneCatSubCfgHelper, ActivityFortuneCatTypeSubCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_ActivityFortuneCatSubCfg);
    }
}
