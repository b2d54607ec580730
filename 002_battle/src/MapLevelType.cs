/// <summary>
/// Map level kinds starting with NORMAL at 0, and StageState values starting with NONE at 0.
/// </summary>
public enum MapLevelType
{
    NORMAL = 0,
    ELITE,
    HERO,
    NONE,
}

public enum StageState
{
    NONE = 0,
    CURRENT,
    PASS,
    NO_OPEN,
    NO_PASS,
}
