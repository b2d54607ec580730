/// <summary>
/// Match event ids for hp, group score, matching, results and view closing.
/// </summary>
public enum MatchEvent
{
    HP_INFO_CHANGE = 0,
    GROUP_SCORE_CHANGE,
    MATCH_ENEMY_FINISH,
    BATTLE_RESULT_CHANGE,
    TEAM_BATTLE_RESULT,
    ON_MATCHING_VIEW_CLOSE,
}
