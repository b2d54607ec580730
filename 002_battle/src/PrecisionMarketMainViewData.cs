/*
 * Holds the reward ids already taken and a single update callback. Register must run before Fire,
 * since Fire calls the monitor that Register creates.
 */
using System;
using System.Collections.Generic;

public class PrecisionMarketMainViewData
{
    ViewDataMonitor m_Monitor;
    List<int> m_GetedReward = new List<int>();
    public List<int> GetedReward { get { return m_GetedReward; } }
    public void Register(Action<PrecisionMarketMainViewData> updataFun)
    {
        m_Monitor = new ViewDataMonitor();
        m_Monitor.regAction(delegate()
        {
            updataFun(this);
        });
    }
    public void Fire()
    {
        m_Monitor.fireUpdate();
    }

    public void SaveGetedReward(int id)
    {
        m_GetedReward.Add(id);
    }
}
