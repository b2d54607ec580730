/// <summary>
/// 匹配时公会信息
/// </summary>
public class MatchGroupInfo
{
    /// <summary>
    /// Filled when a match is found; the setter in the holder ignores null.
    /// </summary>
    public string MyGroupName { get; set; }

    public string EnemyGroupName { get; set; }

    public string MyGroupIcon { get; set; }

    public string EnemyGroupIcon { get; set; }

    /// <summary>
    /// 己方公会排名战积分
    /// </summary>
    public int MyGroupScore { get; set; }

    /// <summary>
    /// 对方公会排名战积分
    /// </summary>
    public int EnemyGroupScore { get; set; }
}  
