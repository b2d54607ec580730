/// <summary>
/// Reloads the champion reward config table from the path ConfigMgr provides.
/// </summary>
public class GCompChampionRewardCfgHelper : ICfgHelper<GCompChampionRewardCfgHelper, GCompChampionRewardCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_GCompChampionRewardCfg);
    }
}
