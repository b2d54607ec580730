/*
 * Model for the boss list view: it holds the sorted boss list and reads challenge counts live from
 * RBModuleFindBossData. Fire pushes it to the one registered view callback.
 */
using System;
using UnityEngine;
using GameFramework;
using System.Collections.Generic;

public class RBMainViewData
{  

    ViewDataMonitor m_Monitor;

    private List<RBBossInfo> bossList = new List<RBBossInfo>();
    public int TotalTimes
    {
        get {

            return RBModuleFindBossData.Instance().TotalCount;
        }
    }
    public int RemainTimes
    {
        get {

            return RBModuleFindBossData.Instance().RemainCount;
        }
    }
    public List<RBBossInfo> BossList
    {

        get { return bossList; }
    }

    /// <summary>
    /// Each call makes a new monitor, so only the latest view's callback receives updates.
    /// </summary>
    public void Register(Action<RBMainViewData> updateFunc)
    {
        m_Monitor = new ViewDataMonitor();
        m_Monitor.regAction(() => { updateFunc(this); });
    }
    public void Fire()
    {
        m_Monitor.fireUpdate();
    }

    public void SetViewData(List<RBBossInfo> boss)
    {
        // Stores the caller's list by reference, without copying.
        bossList = boss;
    }


}
