/// <summary>
/// Loads the daily-discount activity rows from the path in ConfigMgr.instance.
/// </summary>
public class ActivityDailyDiscountTypeCfgHelper 
	:ICfgHelper<ActivityDailyDiscountTypeCfgHelper, ActivityDailyDiscountTypeCfg>
{
	public override void ReLoad()
	{
		LoadByPath(ConfigMgr.instance.m_ActivityDailyDiscountTypeCfg, null);
	}
}
