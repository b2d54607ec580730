/// <summary>
/// Loads the daily-discount goods rows from the path in ConfigMgr.instance.
/// </summary>
public class ActivityDailyDiscountItemCfgHelper 
	:ICfgHelper<ActivityDailyDiscountItemCfgHelper, ActivityDailyDiscountItemCfg>
{
	public override void ReLoad()
	{
		LoadByPath(ConfigMgr.instance.m_ActivityDailyDiscountItemCfg, null);
	}
}
