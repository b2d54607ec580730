/*
 * Holds the record ID, result and battle list shown by the detail view, and notifies one
 * registered update function through a ViewDataMonitor. SetViewData only stores the values. Fire
 * calls the function and needs Register first, since m_Monitor is only created there.
 */
using UnityEngine;
using System.Collections.Generic;
using GameFramework;

public class PeakArenaBattlefieldDetailViewData
{
    private ViewDataMonitor m_Monitor;
    private uint m_RecordID;
    private bool m_Success;
    private List<PeakArenaService.PeakArenaDetailRecord> m_BattlefieldDetail = new List<PeakArenaService.PeakArenaDetailRecord>();
    public bool Success { get { return m_Success; } }
    public uint RecordID { get { return m_RecordID; } }
    public List<PeakArenaService.PeakArenaDetailRecord> BattlefieldDetail { get { return m_BattlefieldDetail; } }

    public void Register(System.Action<PeakArenaBattlefieldDetailViewData> updateFunc)
    {
        // Each Register creates a new monitor, so only the latest updateFunc is kept.
        m_Monitor = new ViewDataMonitor();
        m_Monitor.regAction(() => { updateFunc(this); });
    }

    public void Fire()
    {
        m_Monitor.fireUpdate();
    }

    public void SetViewData(uint recordId, List<PeakArenaService.PeakArenaDetailRecord> details, bool success)
    {
        m_Success = success;
        m_RecordID = recordId;
        m_BattlefieldDetail.Clear();
        // The details are copied into the owned list, which BattlefieldDetail then exposes
        // directly.
        m_BattlefieldDetail.AddRange(details);
    }
}
