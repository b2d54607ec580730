/*
 * Loads the quality colour table from ConfigMgr's path on ReLoad; lookups use the base GetCfg.
 */
using ConfigHelper;
using LumenWorks.Framework.IO.Csv;


public class RoleQualityColorCfgHelper : ICfgHelper<RoleQualityColorCfgHelper, RoleQualityColorCfg>
{
	public RoleQualityColorCfgHelper()
	{
	}
    
    public override void ReLoad()
    {
        base.LoadByPath(ConfigMgr.instance.m_RoleQualityColorCfg);
    }
    

}
