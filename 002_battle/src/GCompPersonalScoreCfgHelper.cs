/// <summary>
/// Reloads the personal score config table from the path ConfigMgr provides.
/// </summary>
public class GCompPersonalScoreCfgHelper : ICfgHelper<GCompPersonalScoreCfgHelper, GCompPersonalScoreCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_GCompPersonalScoreCfg);
    }
}
