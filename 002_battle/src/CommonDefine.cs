/// <summary>
/// Shared enums for the UI: application state, attribute display and value kinds, battle outcome,
/// buy or renew, camera movement and stop positions, model settings, star sizes, box and selection
/// states, and two lists of go-to targets.
/// </summary>
public enum ApplyState
{
    Invalid,
    CanApply,
    HaveApplied
}

public enum AttrDataShowType
{
    /// <summary>
    /// None starts at 1, so percent is 2 and TenThousand is 3; a default-initialized field of this
    /// type holds 0, which names no member.
    /// </summary>
    None = 1,
    percent,
    TenThousand
}

public enum AttrValueType
{
    Percentage,
    Value
}

/// <summary>
/// WIN is 0, so a default-initialized value reads as a win; UNKNOW is 1 and LOSE is 2.
/// </summary>
public enum BattleState
{
    WIN,
    UNKNOW,
    LOSE
}

public enum BuyRenewEmun
{
    Invalid,
    Buy,
    Renew
}

public enum CamMoveDirection
{
    None,
    Left,
    Right
}

/// <summary>
/// Three resting positions come first, then four transitions, each moving between a side and the
/// middle.
/// </summary>
public enum CamState
{
    StopAtMiddle,
    StopAtLeft,
    StopAtRight,
    LeftToMiddle,
    MiddleToRight,
    MiddleToLeft,
    RightToMiddle
}

internal enum DefendRecordEvent
{
    REOCRD_UPDATE
}

public enum EModelSetting
{
    /// <summary>
    /// Numbering starts at 1, so Role is 2 and GainHero is 7, and the value 0 names no member.
    /// </summary>
    Career = 1,
    Role,
    Arena,
    RankingDetail,
    OtherRole,
    Fashion,
    GainHero
}

public enum EStarSizeType
{
    STAR_LARGE,
    STAR_MIDDLE,
    STAR_MIDDLE2,
    STAR_SMALL,
    STAR_ROLE
}

/// <summary>
/// Gained is 0, so a default-initialized value reads as already gained.
/// </summary>
public enum GeneralBoxStatus
{
    Gained,
    CanGain,
    CanNotGain
}

public enum GoodSelectState
{
    None,
    Yellow_Frame,
    Green_TickOff
}

/// <summary>
/// Values follow declaration order from NONE = 0, so inserting a member shifts every later value.
/// </summary>
public enum GoToType
{
    NONE,
    TO_CONSUME,
    TO_COPY,
    TO_ELITE_COPY,
    TO_TOWER,
    TO_GAMBLE,
    TO_RECHARGE,
    TO_JBZD,
    TO_LQSG,
    TO_CELESTAL,
    TO_BATTLE_TOWER,
    TO_WARFARE,
    TO_HERO,
    TO_ARENA,
    TO_TOWER_STORE,
    TO_GROUP,
    TO_MAGICWEAPON,
    TO_STRENGTHEN,
    TO_FRIEND,
    TO_BUYPOWER,
    TO_POWER_RANK,
    TO_ARENA_RANK,
    TO_SECRET_STORE,
    TO_HERO_SKILL,
    TO_HERO_FETTER,
    TO_FIXEQUIP,
    TO_TAOIST,
    TO_INLAY,
    TO_FASHION,
    TO_SEVEN_DAY_GIFT,
    TO_EvilBaoArrive
}

/// <summary>
/// Starts at 1 with no zero member, unlike GoToType above, so the two enums cannot be converted to
/// each other by value.
/// </summary>
public enum GotoType
{
    DailyGoto_DupNormal = 1,
    DailyGoto_DupElite,
    DailyGoto_GoldPoint,
    DailyGoto_HeroSkillUpgrade,
    DailyGoto_Altar,
    DailyGoto_HeroStrength,
    DailyGoto_JJZW,
    DailyGoto_JBZD,
    DailyGoto_SCHJ,
    DailyGoto_Tower,
    DailyGoto_LQSG,
    DailyGoto_WJZH,
    DailyGoto_GD,
    DailyGoto_BSHC,
    DailyGoto_FST,
    DailyGoto_Magic,
    DailyGoto_Friend,
    DailyGoto_SQ,
    DailyGoto_Taoist,
    DailyGoto_GroupSecret,
    DailyGoto_PeakArena,
    DailyGoto_TeamBattle,
    DailyGoto_RandomBoss
}
