/*
 * Holds what the join view shows: the selected hard ID and a private copy of the team list.
 * Register ties an update callback to a ViewDataMonitor, and Fire triggers it. Register must
 * therefore be called before Fire.
 */
using System;
using System.Collections.Generic;
using teamBattle;

//**//
//界面显示数据
//**//
public class TeamBattleJoinViewData
{
    private ViewDataMonitor m_Monitor;
    private string m_SelectHardID;

    private List<TeamItem> m_TeamList = new List<TeamItem>();
    public List<TeamItem> TeamList
    {
      get { return m_TeamList; }
    }

    public string SelectHardID
    {
      get { return m_SelectHardID; }
    }

    public void Register(Action<TeamBattleJoinViewData> updateFunc)
    {
      // Each call creates a new monitor, so registering again drops the earlier callback.
      m_Monitor = new ViewDataMonitor();
        m_Monitor.regAction(() => { updateFunc(this); });
    }

    //开始监控数据刷新界面
    public void Fire()
    {
      // Throws NullReferenceException if Register has not been called yet, because m_Monitor is
      // only created there.
      m_Monitor.fireUpdate();
    }

    /// <summary>
    /// 设置界面数据
    /// </summary>
    public void SetViewData(string hardId)
    {
      this.m_SelectHardID = hardId;
    }

    public void SetTeamList(List<TeamItem> teams)
    {
      // The list is cleared first and refilled by copying, so later changes to the caller's list
      // do not reach this one; null or empty input leaves it empty.
      m_TeamList.Clear();
        if (null != teams && teams.Count > 0)
        {
          m_TeamList.AddRange(teams);
        }
    }
}
