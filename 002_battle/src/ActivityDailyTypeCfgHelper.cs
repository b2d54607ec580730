/// <summary>
/// Loads the daily task activity rows from the path in ConfigMgr.instance.
/// </summary>
public class ActivityDailyTypeCfgHelper 
	:ICfgHelper<ActivityDailyTypeCfgHelper, ActivityDailyTypeCfg>
{
	public override void ReLoad()
	{
		LoadByPath(ConfigMgr.instance.m_ActivityDailyTypeCfg, null);
	}
}
