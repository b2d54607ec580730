/*
 * Holds the world map config for the chest view and forwards Fire to the callback set by Register
 * through a ViewDataMonitor; each Register replaces the monitor, and Fire needs a prior Register.
 */
using System;

public class CopyChapterBoxViewData
{
    private ViewDataMonitor m_Monitor;

    private WorldMapCfg curMap;
    public WorldMapCfg CurMap
    {
        get
        {
            return curMap;
        }
    }

    public void Register(Action<CopyChapterBoxViewData> updateFunc)
    {
        m_Monitor = new ViewDataMonitor();
        m_Monitor.regAction(()=>
        {
            updateFunc(this);
        });
    }

    public void Fire()
    {
        m_Monitor.fireUpdate();
    }

    public void SetViewData(WorldMapCfg mapCfg)
    {
        curMap = mapCfg;
    }
}
