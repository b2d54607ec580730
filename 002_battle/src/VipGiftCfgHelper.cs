/// <summary>
/// Loads the VIP gift configuration from ConfigMgr's path and fetches entries by id.
/// </summary>
public class VipGiftCfgHelper : ICfgHelper<VipGiftCfgHelper, VipGiftCfg>
{

    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_VipGiftCfg);
    }

    public VipGiftCfg GetChargeCfg(string cfgId)
    {
        return GetCfg(cfgId);
    }
}
