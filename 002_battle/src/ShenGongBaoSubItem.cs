/// <summary>
/// Pairs a tier's config id with its claimed flag; Cfg looks the config up again on every access.
/// </summary>
public class ShenGongBaoSubItem
{
    string cfgId;
    bool isGet;

    public string CfgId
    {
        get
        {
            return cfgId;
        }
    }

    public bool IsGet
    {
        get
        {
            return isGet;
        }
    }

    public ShenGongBaoSubCfg Cfg
    {
        get
        {
            return ICfgHelper<ShenGongBaoSubCfgHelper, ShenGongBaoSubCfg>.instance.GetCfg(cfgId);
        }
    }
}
