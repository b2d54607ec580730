/*
 * Battle result data: state, team roles with an out count, per-battle results and remaining time.
 */
using System.Collections.Generic;

public interface IPeakResultData
{
    BattleState getBattleState();
    IEnumerable<tagRoleData> ResultTeamInfo(out int length);
    bool IsFinal { get; }
    IEnumerable<bool> GetResult { get; }
    bool GetSingleResult { get; }
    int remainTime { get; }
}
