


/*
 * Read-only config rows holding an id, a cost type and cost count, a background icon and a buff
 * value. WBBuyBuffCfgHelper.ReLoad loads them from ConfigMgr's m_WBBuyBuffCfg path.
 */
#region cfgClass
public class WBBuyBuffCfg
{
	private string id;
    private eSpecialItemId costType;
    private int costCount;
    private string bgIcon;
    private int buffValue;

    public string BgIcon { get { return bgIcon; } }
    public string Id { get { return id; } }
    public int BuffValue { get { return buffValue; } }
    public eSpecialItemId CostType { get { return costType; } }
    public int CostCount { get { return costCount; } }
}
#endregion
#region cfgConfigHelper
public class WBBuyBuffCfgHelper : ICfgHelper<WBBuyBuffCfgHelper,WBBuyBuffCfg>
{
	public override void ReLoad()
	{
		LoadByPath(ConfigMgr.instance.m_WBBuyBuffCfg);
	}
}		
#endregion
