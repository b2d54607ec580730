/// <summary>
/// Reloads GrowthFundBasicCfg rows from ConfigMgr's m_ActivityGrowthFundBasicCfg through
/// LoadByPath.
/// </summary>
public class GrowthFundBasicCfgHelper : ICfgHelper<GrowthFundBasicCfgHelper, GrowthFundBasicCfg>
{
    override public void ReLoad() {
        LoadByPath(ConfigMgr.instance.m_ActivityGrowthFundBasicCfg, null);
    }
}
