/// <summary>
/// Loads the event config table from the path held by ConfigMgr.
/// </summary>
public class ActivityLimitHeroCfgHelper : ICfgHelper<ActivityLimitHeroCfgHelper, ActivityLimitHeroCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_ActivityLimitHeroCfg);
    }
}
