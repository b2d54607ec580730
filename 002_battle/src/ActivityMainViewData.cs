/*
 * Wraps a ViewDataMonitor: Register replaces the monitor with one that passes this object to the
 * callback, and Fire triggers it.
 */
using System;

public class ActivityMainViewData
{
    private ViewDataMonitor m_Monitor = new ViewDataMonitor();

	public ActivityMainViewData(){}

	public void Register(Action<ActivityMainViewData> updateFunc) {
        m_Monitor = new ViewDataMonitor();
        m_Monitor.regAction(() => updateFunc(this));
	}

	public void Fire() {
        m_Monitor.fireUpdate();
	}

}
