/// <summary>
/// Enums and keys for team formation: copy kinds, string keys for saved formation positions in each
/// game mode, team count values, a view-destroy event and row button filters.
/// </summary>
public enum CopyTypeEnum
{
    PeakArena
}

public static class EmBattlePositionKey
{
    public const string posDefault = "default";
    public const string posBattleTower = "tower_battle";
    public const string posCopy = "copy";
    public const string posGroupCopy = "group_copy";
    public const string posFortune = "copy_type_fortune";
    public const string posTrial = "copy_type_trial";
    /// <summary>
    /// Unlike the other keys, this one holds a {0} placeholder, so it must be filled in, for
    /// example with string.Format, before it is used as a key.
    /// </summary>
    public const string posCelestrial = "copy_type_celestrial_{0}";
    public const string posTower = "tower";
    public const string posGroupCompetition = "group_competition";
    public const string posMagicSecret = "magic_secret";
    public const string posWorldBoss = "world_boss";
}

/// <summary>
/// NO_TEAM is 0, so each later member's value equals its team count; for example, THREE_TEAM is 3.
/// </summary>
public enum EmbattleTeamEnum
{
    NO_TEAM,
    ONE_TEAM,
    TWO_TEAM,
    THREE_TEAM,
    FOUR_TEAM,
    FIVE_TEAM
}

public enum EmbattleViewDestroyEvent
{
    ViewDestroy
}

public enum EnbattleButtonEnum
{
    AllBtn,
    FrontBtn,
    MiddleBtn,
    RearBtn
}
