/*
 * Holds the magic type selected in the handbook. Fire calls the single callback set by Register,
 * which must run first; each Register replaces the earlier monitor and its callback.
 */
using UnityEngine;
using System;

public class MagicHandbookViewData
{
    private ViewDataMonitor m_Monitor;

    private MagicType m_SelectMagicType;

    public MagicType SelectMagicType
    {
        get { return m_SelectMagicType; }
    }

    public void Register(Action<MagicHandbookViewData> updateFunc)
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

    public void SetSelectMagicType(MagicType type)
    {
        m_SelectMagicType = type;
    }
  
}
