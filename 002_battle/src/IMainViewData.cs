/*
 * Read-only data for the peak arena main view: income, score, place, counts, cooldown, teams with
 * their count and an index lookup, battle state and costs.
 */
using System.Collections.Generic;

public interface IMainViewData
{
    int GainCurrencyPerHour { get; }
    long GainScore { get; }
    int Place { get; }
    int MaxPlace { get; }
    int RemainCount { get; }
    int TotalCount { get; }
    int CdTime { get; }
    IEnumerable<PeakArenaService.TeamInfo> teams { get; }
    int TeamCount{ get; }
    int GetTeamIdx(int teamID);
    BattleState getBattleState();
    int PlaceUp { get; }
    int CurrentBuyCost { get; }
    int ResetCost { get; }
}
