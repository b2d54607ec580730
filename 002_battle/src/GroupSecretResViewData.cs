/*
 * Keeps the resource type and grid chosen in the resource view and refreshes one registered view
 * callback. Register must run before Fire, since the monitor is created only there.
 */
using System;

public class GroupSecretResViewData
{
    private ViewDataMonitor _monitor;

    public GroupSecretResType ResType { get; set; }
    public GroupSecretResGrid Grid { get; set; }

    public void Register(System.Action<GroupSecretResViewData> updateFunc)
    {
        _monitor = new ViewDataMonitor();
        _monitor.regAction(() =>
        {
            updateFunc(this);
        });
    }

    public void Fire()
    {
        this._monitor.fireUpdate();
    }

    public GroupSecretResourceCfg GetCfgByResTypeAndGridId()
    {
        return GroupSecretUtil.GetCfgByResTypeAndGrid(ResType, Grid);
    }
}
