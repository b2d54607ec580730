/// <summary>
/// Holds one growth fund reward row as read-only properties over private fields.
/// GrowthFundRewardCfgHelper fills such rows in ReLoad from the path that ConfigMgr.instance holds
/// in m_ActivityGrowthFundRewardCfg.
/// </summary>
public class GrowthFundRewardCfg
{
    private int key;
    private int type;
    private int requiredCount;
    private string rewardContents;
    private int sort;
    private int id;

    public GrowthFundRewardCfg()
    {
    }

    public int Id
    {
        get
        {
            return id;
        }
    }

    public int Key
    {
        get
        {
            return key;
        }
    }

    public int Type
    {
        get
        {
            return type;
        }
    }

    public int RequiredCount
    {
        get
        {
            return requiredCount;
        }
    }

    public string RewardContents
    {
        get
        {
            return rewardContents;
        }
    }

    public int Sort
    {
        get
        {
            return sort;
        }
    }
}

/// <summary>
/// The helper names itself as its own first type argument, which matches how other helpers are
/// reached through ICfgHelper&lt;Helper, Cfg&gt;.instance.
/// </summary>
public class GrowthFundRewardCfgHelper : ICfgHelper<GrowthFundRewardCfgHelper, GrowthFundRewardCfg>
{
    public GrowthFundRewardCfgHelper()
    {
    }

    public override void ReLoad()
    {
        LoadByPath(ConfigMgr.instance.m_ActivityGrowthFundRewardCfg);
    }
}
