/*
 * Holds the battle record list for PeakArenaBattlefieldView and pushes it to one registered update
 * callback. Register must come before Fire.
 */
using PeakArenaService;
using System;
using System.Collections.Generic;

public class PeakArenaBattlefieldViewData
{
    private ViewDataMonitor m_Monitor;

    // Battlefield list
    private List<ArenaRecord> m_BattlefieldList = new List<ArenaRecord>();

    public List<ArenaRecord> BattlefieldList
    {
        get { return m_BattlefieldList; }
    }

    public void Register(System.Action<PeakArenaBattlefieldViewData> updateFunc)
    {
        // Each Register creates a new monitor, so only the most recent view's callback gets later
        // Fire calls.
        m_Monitor = new ViewDataMonitor();
        m_Monitor.regAction(()=>updateFunc(this));
    }

    public void Fire()
    {
        m_Monitor.fireUpdate();
    }

    public void SetViewData(List<ArenaRecord> records)
    {
        // The list is always cleared first, so a null or empty input leaves an empty list rather
        // than the old records.
        m_BattlefieldList.Clear();

        if (records == null || records.Count == 0)
            return;

        m_BattlefieldList.AddRange(records);
    }
}
