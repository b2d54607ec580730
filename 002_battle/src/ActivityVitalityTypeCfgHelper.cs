/*
 * Loads ActivityVitalityTypeCfg rows through ICfgHelper from ConfigMgr's path.
 */
using UnityEngine;

public class ActivityVitalityTypeCfgHelper : ICfgHelper<ActivityVitalityTypeCfgHelper, ActivityVitalityTypeCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_ActivityVitalityTypeCfg);
    }

}
