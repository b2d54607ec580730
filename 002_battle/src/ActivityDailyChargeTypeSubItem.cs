
/// <summary>
/// One synced sub-item of a daily-recharge activity: its config id and whether its reward has been
/// claimed. Cfg looks the config up on every access.
/// </summary>
public class ActivityDailyChargeTypeSubItem
{
    string cfgId;
    bool isGet;

    public bool IsGet
    {
        get
        {
            return isGet;
        }
    }

    public string CfgId
    {
        get
        {
            return cfgId;
        }
    }

    public ActivityDailyChargeTypeSubItemCfg Cfg
    {
        get
        {
            return ICfgHelper<ActivityDailyChargeTypeSubItemCfgHelper, ActivityDailyChargeTypeSubItemCfg>.instance.GetCfg(cfgId);
        }
    }
}
