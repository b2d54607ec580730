/// <summary>
/// Its Reload method has an empty body and loads nothing.
/// </summary>
public class ActivityDateTypeSubItemCfgHelper 
	:ICfgHelper<ActivityDateTypeSubItemCfgHelper, ActivityDateTypeSubItemCfg>
{
	public void Reload()
	{
	}
}
