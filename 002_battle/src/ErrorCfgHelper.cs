/// <summary>
/// Reloads error rows through the base helper from the configured error table path.
/// </summary>
public class ErrorCfgHelper : ICfgHelper<ErrorCfgHelper, ErrorCfg>
{
    public ErrorCfgHelper() : base()
    {
    }

    override public void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_ErrorCfg);
    }

}
