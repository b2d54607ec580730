/// <summary>
/// Loads the first-charge configuration from ConfigMgr's path and looks up entries by id.
/// </summary>
public class FirstChargeCfgHelper : ICfgHelper<FirstChargeCfgHelper, FirstChargeCfg>
{

    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_FirstChargeCfg);
    }

    public FirstChargeCfg GetChargeCfg(string cfgId)
    {
        return GetCfg(cfgId);
    }
}
