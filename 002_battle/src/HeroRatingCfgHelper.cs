/// <summary>
/// Reloads hero rating entries from the path ConfigMgr holds.
/// </summary>
public class HeroRatingCfgHelper : ICfgHelper<HeroRatingCfgHelper, HeroRatingCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_HeroRatingCfg, null);
    }
}
