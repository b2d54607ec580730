/// <summary>
/// Reloads the guild reward config table from the path ConfigMgr provides.
/// </summary>
public class GCompGroupRewardCfgHelper : ICfgHelper<GCompGroupRewardCfgHelper, GCompGroupRewardCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_GCompGroupRewardCfg);
    }
}
