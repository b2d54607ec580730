/// <summary>
/// 限时英雄SUB
/// </summary>
public class ActivityLimitHeroTypeSubItem
{
    private string cfgId;
    /// <summary>
    /// 箱子配置文件ID
    /// </summary>
    public string CfgId
    {
        get { return cfgId; }
    }

    private int integral;
    /// <summary>
    /// 积分
    /// </summary>
    public int Integral
    {
        get { return integral; }
    }

    private bool isTanken;
    /// <summary>
    /// 是否已领取
    /// </summary>
    public bool IsTanken
    {
        get { return isTanken; }
    }

    private string rewards;
    /// <summary>
    /// 领取的奖励
    /// </summary>
    public string Rewards
    {
        get { return rewards; }
    }
}
