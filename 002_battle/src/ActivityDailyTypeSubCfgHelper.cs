    
/// <summary>
/// Loads the daily task rows from the path in ConfigMgr.instance.
/// </summary>
public class ActivityDailyTypeSubCfgHelper 
	:ICfgHelper<ActivityDailyTypeSubCfgHelper, ActivityDailyTypeSubCfg>
{
	public override void ReLoad()
	{
		LoadByPath(ConfigMgr.instance.m_ActivityDailyTypeSubCfg, null);
	}
}
