/*
 * Holds the member info for the player popup; Register wraps one update callback in a new monitor
 * and must precede Fire, which calls that callback with this object.
 */
using System;

/// <summary>
///     玩家信息ViewData
/// </summary>
public class TeamBattlePlayerViewData
{
    private ViewDataMonitor m_Monitor;

    private StaticMemberTeamInfo teamData;

    public StaticMemberTeamInfo TeamData
    {
        get { return teamData; }
    }

    public void Register(Action<TeamBattlePlayerViewData> updateFunc)
    {
        m_Monitor = new ViewDataMonitor();
        m_Monitor.regAction(() => { updateFunc(this); });
    }

    public void Fire()
    {
        m_Monitor.fireUpdate();
    }

    public void SetViewData(StaticMemberTeamInfo teamInfo)
    {
        teamData = teamInfo;
    }
}
