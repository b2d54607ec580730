/// <summary>
/// Loads the gift table from the path held by ConfigMgr each time ReLoad is called.
/// </summary>
public class GrowthFundGiftCfgHelper : ICfgHelper<GrowthFundGiftCfgHelper, GrowthFundGiftCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_ActivityGrowthFundGiftCfg, null);
    }
}
