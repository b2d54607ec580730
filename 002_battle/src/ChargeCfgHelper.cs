/*
 * Loads the charge configuration from ConfigMgr's charge path and returns every loaded entry.
 */
using System.Collections.Generic;

public class ChargeCfgHelper : ICfgHelper<ChargeCfgHelper, ChargeCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_ChargeCfg);
    }

    public List<ChargeCfg> GetAllChargeCfg()
    {
        return GetAllCfg();
    }
}
