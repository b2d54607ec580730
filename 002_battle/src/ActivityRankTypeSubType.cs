/// <summary>
/// 排行榜子项类型
/// </summary>
public enum ActivityRankTypeSubType
{
    /// <summary>
    /// Power and arena ranking tabs.
    /// </summary>
    POWER, //战斗力
    ARENA //竞技场     
}
