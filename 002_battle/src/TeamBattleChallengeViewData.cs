/*
 * Holds the challenge screen's difficulty, wave, monster and team ids behind read-only properties,
 * and forwards redraws to a single callback through a ViewDataMonitor.
 */
using System;
using UnityEngine;

public class TeamBattleChallengeViewData 
{
    ViewDataMonitor m_Monitor;
    public int WaveCount
    {
        get
        {
            return waveCount;
        }
    }

    public  string CurTeamID
    {
        get
        {
            return curTeamID;
        }
    }

    public  string MonsterID
    {
        get
        {
            return monsterID;
        }
    }

    public string HardID
    {
        get
        {
            return hardID;
        }
    }

    string hardID;
    int waveCount;
    string monsterID;
    string curTeamID;

    /// <summary>
    /// Each call builds a new monitor, replacing any earlier callback; Fire needs this method to
    /// have run first.
    /// </summary>
    public void Register(Action<TeamBattleChallengeViewData> updateFunc)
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
    /// Storing the values does not redraw the view; call Fire afterwards.
    /// </summary>
    public void SetViewData(string hardid, int waveID, string monsterId)
    {
        waveCount = waveID;
        hardID = hardid;
        monsterID = monsterId;

    }
}
