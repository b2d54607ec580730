/// <summary>
/// Reloads charge-rank configs from the ConfigMgr path, with no post-processing.
/// </summary>
public class ActivityChargeRankCfgHelper : ICfgHelper<ActivityChargeRankCfgHelper, ActivityChargeRankCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_ActivityChargeRankCfg, null);
    }
}
