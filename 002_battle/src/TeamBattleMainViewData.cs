/*
 * Holds what the team-battle main page shows: an info map keyed by int, a hard-to-monster string
 * map, the current team and hard ids, the finished loop numbers and the page number. SetViewData
 * replaces all but the page number at once. Register must run before Fire, because m_Monitor is
 * only created there. ClearData nulls the hard map, the ids and the loop list, leaving ShowInfo
 * and CurrentPage as they are, so those getters can return null afterward.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 组队战主界面ViewData
/// </summary>
public class TeamBattleMainViewData
{
    private ViewDataMonitor m_Monitor;
    private string curTeamID;
    private string hardID;
    private List<int> finishedLoops = new List<int>();
    private Dictionary<string, string> hardAndMonster = new Dictionary<string, string>();
    private int currentPage = 1;
    private Dictionary<int, Dictionary<string, string>> showInfo = new Dictionary<int, Dictionary<string, string>>();

    public Dictionary<int, Dictionary<string, string>> ShowInfo
    {
        get { return showInfo; }
    }

    public int CurrentPage
    {
        get { return currentPage; }
        set { currentPage = value; }
    }

    public Dictionary<string, string> HardAndMonster
    {
        get { return hardAndMonster; }
    }

    public string CurTeamID
    {
        get { return curTeamID; }
    }

    public string HardID
    {
        get { return hardID; }
    }

    public List<int> FinishedLoops
    {
        get { return finishedLoops; }
    }

    /// <summary>
    /// Each call builds a new monitor, so Fire invokes only the most recently registered callback.
    /// </summary>
    public void Register(Action<TeamBattleMainViewData> updateFunc)
    {
        m_Monitor = new ViewDataMonitor();
        m_Monitor.regAction(() =>
        {
            updateFunc(this);
        });
    }

    public void Fire()
    {
        m_Monitor.fireUpdate();
    }

    /// <summary>
    /// Replaces the page's state wholesale; allData becomes the dictionary that ShowInfo returns.
    /// </summary>
    public void SetViewData(Dictionary<int, Dictionary<string, string>> allData, Dictionary<string, string> hardMonster,
        string teamId, string hardId, List<int> finished)
    {
        showInfo = allData;
        hardAndMonster = hardMonster;
        curTeamID = teamId;
        hardID = hardId;
        finishedLoops = finished;
    }

    public void ClearData()
    {
        hardAndMonster = null;
        curTeamID = null;
        hardID = null;
        finishedLoops = null;
    }

    public void SetShowInfo(Dictionary<string, string> hardMonster)
    {
        hardAndMonster = hardMonster;
    }
}
