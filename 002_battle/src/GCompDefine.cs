using System.Collections.Generic;

/// <summary>
/// Result of one match, from not started through draw.
/// </summary>
public enum GCompBattleResult
{
    NotStart,
    Fighting,
    Win,
    Lose,
    Draw
}

public enum GCompCountDownViewEffect
{
    CDAndPersonalFight,
    CDAndGroupFight
}

public enum GCompEvent
{
    OnlineMemberUpdate,
    TeamStatueChange,
    LiveMsgChange,
    BaseInfoChange,
    MatchesStatusChange,
    NewTeamInvite,
    TeamMatchCancel,
    GCompPMDCome,
    TodayMatchFinish,
    PreprareSceneMixRankDataCome,
    EventStart
}

/// <summary>
/// Stages of the event in order, from None to Finish.
/// </summary>
public enum GCompEventsStatus
{
    None,
    Prepare,
    TeamEvents,
    Rest,
    PersonalEvents,
    Finish
}

public enum GCompGroupRankType
{
    RankBattle,
    RankHistoryChampion
}

public enum GCompMainViewType
{
    ShowNowMatch,
    LastSessionMatch
}

public enum GCompMatchGuessResult
{
    NotFinish,
    Win,
    Lose
}

public enum GCompMatchGuessType
{
    CurGuess,
    MyGuess
}

/// <summary>
/// Bracket size, matching the Top16 and Top8 views.
/// </summary>
public enum GCompMatchNumType
{
    Num16,
    Num8,
    HalfType
}

public enum GCompMatchStatus
{
    NotStart,
    Fighting,
    Finish
}

/// <summary>
/// Bracket rounds from 16 to 2.
/// </summary>
public enum GCompMatchTopType
{
    Top16,
    Top8,
    Top4,
    Top2,
    None,
    TopWholeMatch
}

public enum GCompMatchingType
{
    RandomMatch,
    TeamMatch,
    PersonalMatch
}

public enum GCompPersonalRankType
{
    RankScore,
    RankContinueWin,
    RankKill
}

public enum GCompRewardType
{
    Score,
    ContinueWin,
    Kill,
    GroupRank,
    Champion
}

public enum GCompRuleViewType
{
    MainRule,
    AuditionRule,
    MatchGuessRule
}

public enum GCompStageType
{
    Selection,
    Events,
    Rest,
    Empty
}

public interface IGCompGroupRankInfo
{
    /// <summary>
    /// SetRankItem binds the data; UpdateView redraws it at the given row index.
    /// </summary>
    void SetRankItem(GCompGroupRankItem rankItem);
    void UpdateView(int index);
}

public interface IGCompRewardItem
{
    string Desc { get; }
    string IconName { get; }
    List<ActivityCfgGoods> RewardList { get; }
    /// <summary>
    /// Rank range this reward covers.
    /// </summary>
    RankFromTo Ranking { get; }
}

public interface IGCompRule
{
    string Title { get; }
    string Text { get; }
}

public interface IGCompTwoSide
{
    void Init();
    void UpdateView(GCompMatchData matchData);
    /// <summary>
    /// Which side of the pairing this view shows.
    /// </summary>
    int Position { get; set; }
}

public interface IGCompViewDataFetcher
{
    GCompMatchNumType MatchNumType { get; }
    List<GCompMatchData> GetAllMatchData { get; }
    /// <summary>
    /// Start and end of the matches as long time values.
    /// </summary>
    long StartTime { get; }
    long EndTime { get; }
}
