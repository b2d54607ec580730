/// <summary>
/// The kinds of copy a level belongs to (CopyCfg.levelType), by the copy type numbers of CopyType.
/// </summary>
public partial class CopyCfg
{
    public enum LevelType
    {
        Normal = CopyType.COPY_TYPE_NORMAL,
        Elite = CopyType.COPY_TYPE_ELITE,
        Activity = CopyType.COPY_TYPE_TRIAL,
        Celestial = CopyType.COPY_TYPE_CELESTIAL,
        TeamStorm = CopyType.COPY_TEAM_BATTLE,
        Peak = CopyType.COPY_TYPE_PEAK_ARENA,
    }
}
