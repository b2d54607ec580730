public enum ShareResult
{
    None,
    Failed,
    Succeed
}

/// <summary>
/// Default asset or the app icon as the share image.
/// </summary>
public enum ShareAssetType
{
    Default,
    AppIcon
}

/// <summary>
/// ShareType starts with the same five members in the same order as ScoreType.
/// </summary>
public enum ScoreType
{
    Assets,
    IpHour,
    IpDay,
    TotalRating,
    PvpRating
}

public enum OpenType
{
    Activity
}

public enum ShareType
{
    Assets,
    IpHour,
    IpDay,
    TotalRating,
    PvpRating,
    Activity,
    Loginout,
    Group
}
