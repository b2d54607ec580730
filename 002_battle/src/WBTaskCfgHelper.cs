


/*
 * Config rows holding an id, a long total hurt value and an award id, loaded by
 * WBTaskCfgHelper.ReLoad from ConfigMgr's m_WBTaskCfg path.
 */
#region cfgClass
public class WBTaskCfg
{
	private string id;
    private long totalHurt;
    private string awardId;

    public string Id { get { return id; } }
    public long TotalHurt { get { return totalHurt; } }
    public string AwardId { get { return awardId; } }
}
#endregion
#region cfgConfigHelper
public class WBTaskCfgHelper : ICfgHelper<WBTaskCfgHelper,WBTaskCfg>
{
	public override void ReLoad()
	{
		LoadByPath(ConfigMgr.instance.m_WBTaskCfg);
	}
}		
#endregion
