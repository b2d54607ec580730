/// <summary>
/// 竞技场奖励Cfg
/// </summary>
public class ArenaPrizeCfg
{
    //范围
    public string range;
    //奖励类型 物品:数目~icon
    public string prize;
}

/// <summary>
/// 竞技场规则Cfg
/// </summary>
public class ArenaRuleCfg
{
    //id 
    public int id;
    //规则说明 
    public string rule;
}
