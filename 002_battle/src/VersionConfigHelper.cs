/// <summary>
/// Keyed lookup over the version table; GetConfig and GetVersionValueById both read through GetCfg.
/// </summary>
public class VersionConfigHelper : ICfgHelper<VersionConfigHelper, VersionConfig>
{
    /// <summary>
    /// 重新加载
    /// </summary>
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_VersionConfig);
    }

    /// <summary>
    /// 根据id获取配置
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public VersionConfig GetConfig(string id)
    {
        return GetCfg(id);
    }

    /// <summary>
    /// 根据id获取version值
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public string GetVersionValueById(string id)
    {
        VersionConfig versionConfig = GetConfig(id);
        // A missing id yields null rather than an exception, so callers must check for null.
        return versionConfig != null ? versionConfig.value : null;
    }
}
