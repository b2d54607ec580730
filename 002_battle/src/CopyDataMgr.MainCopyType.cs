/// <summary>
/// Level types of the copy table rows (CopyCfg.levelType) that the copy result screen tells apart.
/// Normal and Boss are the main copy's normal and elite (boss) maps, numbered as MapLevelType and
/// CopyType; ActiveCopyType is the activity (trial) copy. The others have numbers no other copy
/// type uses.
/// </summary>
public partial class CopyDataMgr
{
    public enum MainCopyType
    {
        Normal = CopyType.COPY_TYPE_NORMAL,
        Boss = CopyType.COPY_TYPE_ELITE,
        ActiveCopyType = CopyType.COPY_TYPE_TRIAL,
        MagicPrealty = 301,
        HeroPrealty = 302,
        SceneCopyType = 303,
        NightmareCopyType = 304,
        VipChallengeType = 305,
    }
}
