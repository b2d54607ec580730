/// <summary>
/// Fixed sizes of a multi-team lineup.
/// </summary>
public static class EmbattleEntities
{
    /// <summary>
    /// A lineup has at most three teams, one per team toggle of the team-setup screen.
    /// </summary>
    public const int max_team_cnt = 3;
}
