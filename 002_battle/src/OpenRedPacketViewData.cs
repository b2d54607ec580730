/*
 * Holds the reward list and a single update callback for the red-packet popup. Register must run
 * before Fire, because the monitor is created only there. Each Register call discards the earlier
 * callback.
 */
using System;
using System.Collections.Generic;

public class OpenRedPacketViewData
{
    ViewDataMonitor monitor;
    private List<ActivityCfgGoods> rewards;
    public void Register(Action<OpenRedPacketViewData> updateFunc)
    {
        monitor = new ViewDataMonitor();
        monitor.regAction(() =>
        {
            updateFunc(this);
        });
    }

    public void Fire()
    {
        monitor.fireUpdate();
    }

    public List<ActivityCfgGoods> Rewards
    {
        get
        {
            return rewards;
        }
        set
        {
            rewards = value;
        }
    }

}
