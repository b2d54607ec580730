/*
 * Plain holder of remaining and maximum skill points, remaining seconds and recover points.
 */
using UIEventSystem;

public class SkillPointInfo
{
    public int RemainSkillPoint { get; set; }
    public int MaxSkillPoint { get; set; }
    public int RemainSeconds { get; set; }
    public int RecoverPoints { get; set; }
}
