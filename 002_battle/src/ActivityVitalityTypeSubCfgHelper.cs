/// <summary>
/// Loads ActivityVitalityTypeSubCfg rows through ICfgHelper from ConfigMgr's path.
/// </summary>
public class ActivityVitalityTypeSubCfgHelper:ICfgHelper<ActivityVitalityTypeSubCfgHelper,ActivityVitalityTypeSubCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_ActivityVitalityTypeSubCfg);
    }
}
