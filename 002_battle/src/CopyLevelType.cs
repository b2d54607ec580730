/// <summary>
/// Level types of copy table rows (CopyCfg.levelType) that pick the battle mode. Where a type is
/// also in CopyType it takes the same number; the others have numbers no table type uses.
/// </summary>
public enum CopyLevelType
{
    COPYLEVEL_PVP = CopyType.COPY_TYPE_ARENA,
    COPYLEVEL_PEAK_ARENA_PVP = CopyType.COPY_TYPE_PEAK_ARENA,
    COPYLEVEL_PVE_MAGIC_PREVIEW = CopyType.COPY_TYPE_MAGIC_PREVIEW,
    COPYLEVEL_PEAK_PVP = CopyType.COPY_TYPE_HONOURPEAK_ARENA,
    COPYLEVEL_PVP_PASTLIVE = 201,
    COPYLEVEL_DREAM_PVP = 202,
    COPYLEVEL_ARMY_TRIAL_PVP = 203,
    COPYLEVEL_ESCORT_PVP = 204,
    COPYLEVEL_ESCORT_PVP_AUTO = 205,
    COPYLEVEL_ESCORT_PVP_DOUBLE = 206,
    COPYLEVEL_PVE_GUIDE = 207,
    COPYLEVEL_SINGLE_SEKALI = 208,
}
