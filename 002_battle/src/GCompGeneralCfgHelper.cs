/// <summary>
/// Reloads the general config table; GetGeneralCfg returns its first row.
/// </summary>
public class GCompGeneralCfgHelper : ICfgHelper<GCompGeneralCfgHelper, GCompGeneralCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_GCompGeneralCfg);
    }

    public GCompGeneralCfg GetGeneralCfg()
    {
        return GetAllCfg()[0];
    }
}
