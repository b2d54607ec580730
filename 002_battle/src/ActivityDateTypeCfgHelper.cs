/// <summary>
/// Its Reload method has an empty body and does no loading.
/// </summary>
public class ActivityDateTypeCfgHelper 
	:ICfgHelper<ActivityDateTypeCfgHelper, ActivityDateTypeCfg>
{
	public void Reload()
	{
	}
}
