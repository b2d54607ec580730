/// <summary>
/// Stage type values matched against levelType in the tables. The numbers are not contiguous and
/// not in declaration order, so new values must not reuse any listed number.
/// </summary>
public class CopyType
{
    /// <summary>
    /// 普通副本
    /// </summary>
    public const int COPY_TYPE_NORMAL = 0;
    /// <summary>
    /// 精英副本
    /// </summary>
    public const int COPY_TYPE_ELITE = 1;
    /// <summary>
    /// 试炼副本
    /// </summary>
    public const int COPY_TYPE_TRIAL = 2;
    /// <summary>
    /// 抽奖副本
    /// </summary>
    public const int COPY_TYPE_FORTUNE = 3;
    /// <summary>
    /// 镇魔塔
    /// </summary>
    public const int COPY_TYPE_CELESTIAL = 4;
    /// <summary>
    /// 无级塔(军情)
    /// </summary>
    public const int COPY_TYPE_TOWER = 5;
    /// <summary>
    /// 进阶关卡（副本）
    /// </summary>
    public const int COPY_TYPE_WARFARE = 6;
    /// <summary>
    /// 魔力试炼
    /// </summary>
    public const int COPY_TYPE_BATTLETOWER = 7;
    /// <summary>
    /// 世界BOSS
    /// </summary>
    public const int COPY_TYPE_WORLDBOSS = 9;
    /// <summary>
    /// 剧情回顾副本
    /// </summary>
    public const int COPY_TYPE_STORY = 11;
    /// <summary>
    /// 金宝箱关卡: its stars do not count
    /// </summary>
    public const int GOLD_BOX = 10;
    /// <summary>
    /// 竞技场副本
    /// </summary>
    public const int COPY_TYPE_ARENA = 21;
    /// <summary>
    /// 巅峰竞技场副本
    /// </summary>
    public const int COPY_TYPE_PEAK_ARENA = 22;
    /// <summary>
    /// 虎牢关副本
    /// </summary>
    public const int COPY_TYPE_GLORY_WAR = 23;

    /// <summary>
    /// 秘境副本
    /// </summary>
    public const int COPY_TYPE_SECRET = 24;
    /// <summary>
    /// 试炼领主副本
    /// </summary>
    public const int COPY_TYPE_BattleTower_Boss = 25;
    /// <summary>
    /// 组队挑战 秘境副本
    /// </summary>
    public const int COPY_TYPE_GROUP_SECRET = 26;
    /// <summary>
    /// 工会副本
    /// </summary>
    public const int COPY_TYPE_GFIGHT = 27;
    /// <summary>
    /// 组队挑战 Boss副本
    /// </summary>
    public const int COPY_TYPE_GROUP_BOSS = 28;
    /// <summary>
    /// 组队副本
    /// </summary>
    public const int COPY_TEAM_BATTLE = 8;
    /// <summary>
    /// 组队随机Boss副本
    /// </summary>
    public const int COPY_RANDOM_BOSS = 29;

    /// <summary>
    /// 团队赛
    /// </summary>
    public const int COPY_TYPE_GROUP_COMPETITION = 30;

    /// <summary>
    /// 魔力预览副本
    /// </summary>
    public const int COPY_TYPE_MAGIC_PREVIEW = 31;

    /// <summary>
    /// 巅峰竞技场跨服赛副本
    /// </summary> 
	public const int COPY_TYPE_HONOURPEAK_ARENA = 32;

    /// <summary>
    /// 通吃副本
    /// </summary>
    public const int COPY_TYPE_COMMON_PVE = 100;

    /// <summary>
    /// 通用的PVP副本
    /// </summary>
    public const int COPY_TYPE_COMMON_PVP = 101;
    /// <summary>
    ///  通用的多人PVP副本
    /// </summary>
    public const int COPY_TYPE_COMMON_MUTIL_PVP = 102;
}

/// <summary>
/// Subtype values for stages; only ONCE carries a description.
/// </summary>
public class CopySubType
{
    /// <summary>
    /// 一次性
    /// </summary>
    public const int ONCE = 1;
    public const int BOSS_SMALL = 2;
    public const int BOSS_BIG = 3;
}
