/// <summary>
/// Reloads the time config table; GetTimeCfg returns the row keyed "101".
/// </summary>
public class GCompTimeCfgHelper : ICfgHelper<GCompTimeCfgHelper, GCompTimeCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_GCompTimeCfg);
    }

    public GCompTimeCfg GetTimeCfg()
    {
        return GetCfg("101");
    }
}
