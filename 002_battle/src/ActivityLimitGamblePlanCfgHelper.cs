/// <summary>
/// Loads the gamble plan table that the draw costs and free cooldown are read from.
/// </summary>
public class ActivityLimitGamblePlanCfgHelper : ICfgHelper<ActivityLimitGamblePlanCfgHelper, ActivityLimitGamblePlanCfg>
{
    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_ActivityLimitHeroGamblePlanCfg);
    }
}
