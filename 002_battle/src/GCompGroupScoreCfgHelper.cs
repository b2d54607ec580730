/// <summary>
/// Reloads the guild score config table from the path ConfigMgr provides.
/// </summary>
public class GCompGroupScoreCfgHelper : ICfgHelper<GCompGroupScoreCfgHelper, GCompGroupScoreCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_GCompGroupScoreCfg);
    }
}
