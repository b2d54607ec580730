/*
 * Holds the magic list and scroll-reset flag for the replace view and notifies the view through a
 * ViewDataMonitor. Register creates the monitor and wires the update function to receive this
 * object, so it must run before Fire. SetViewData copies the given elements into its own list and
 * does not notify; call Fire afterwards.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using NSGameData;

public class MagicBattleReplaceViewData
{
    private ViewDataMonitor m_Monitor;
    private List<tagItemData> m_MagicList = new List<tagItemData>();
    private bool m_ResetScrolleView = true;

    public bool ResetScrolleView { get { return m_ResetScrolleView; } }
    public List<tagItemData> MagicList { get { return m_MagicList; } }


    public void Register(Action<MagicBattleReplaceViewData> updateFunc)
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

    public void SetViewData(List<tagItemData> magics, bool reset = true)
    {
        m_ResetScrolleView = reset;
        m_MagicList.Clear();
        m_MagicList.AddRange(magics);
    }
}
