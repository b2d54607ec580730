/*
 * Holds claimed reward ids and one view-update callback. Register must come before Fire, since
 * Fire uses the monitor that Register creates, and each Register replaces the previous one.
 */
using System;
using System.Collections.Generic;

public class ShenGongBaoViewData
{
    private ViewDataMonitor mMonitor;

    List<int> mGetedReward = new List<int>();
    public List<int> GetedReward
    {
        get
        {
            return mGetedReward;
        }
    }
    public void Register(Action<ShenGongBaoViewData> updataFun)
    {
        mMonitor = new ViewDataMonitor();
        mMonitor.regAction(() =>
        {
            updataFun(this);
        });
    }

    public void Fire()
    {
        mMonitor.fireUpdate();
    }

    public void SaveGetedReward(int id)
    {
        mGetedReward.Add(id);
    }

    public ShenGongBaoItem SynItem
    {
        get
        {
            return ShenGongBaoHolder.Instance.GetItem();
        }
    }
}
