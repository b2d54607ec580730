/*
 * Holds a source and a target magic ID for the inherit-select screen and calls one registered
 * callback when Fire is called. Register must run before Fire, because Fire uses the monitor that
 * Register creates.
 */
using UnityEngine;
using System;
public class MagicHandbookSelectViewData
{
    private ViewDataMonitor m_Monitor;

    private string m_SourceMagic;

    private string m_TargetMagic;

    public string TargetMagic
    {
        get { return m_TargetMagic; }
    }

    public string SourceMagic
    {
        get { return m_SourceMagic; }
    }

    public void Register(Action<MagicHandbookSelectViewData> updateFunc)
    {
        // Each call makes a new monitor, so only the most recently registered callback stays
        // connected.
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

    public void SetSourceMagicID(string id)
    {
        m_SourceMagic = id;
    }

    public void SetTargetMagicID(string id)
    {
        m_TargetMagic = id;
    }

    public void ClearData()
    {
        // After clearing, both IDs stay null until a setter runs again.
        m_SourceMagic = null;
        m_TargetMagic = null;
    }

}
