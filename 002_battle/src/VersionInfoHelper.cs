/*
 * Fetches the VersionInfo row keyed "Res". GetVersionInfoCfg is static, so the lazy Instance holds
 * no state.
 */
using CONFIG_VersionInfo;
public class VersionInfoHelper
{
    private static VersionInfoHelper _ins;
    public static VersionInfoHelper Instance
    {
        get
        {
            if (_ins == null) _ins = new VersionInfoHelper();
            return _ins;
        }
    }

    public static VersionInfo GetVersionInfoCfg()
    {
        return VersionInfo.GetByKey("Res");
    }
}
