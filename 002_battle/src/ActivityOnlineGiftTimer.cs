/*
 * Counts down the current tier's wait through the shared TimerManager and raises UpdateTime on
 * each tick. It raises CDEnd when the wait runs out. The singleton registers its timer in its
 * constructor. ServerDataSyn, called after every holder sync, recomputes the remaining and
 * accumulated counts from the item and restarts a stopped timer. A reward becomes claimable once
 * CountDownLeft is negative, which is what ActivityTimeCountTypeItem.CanTake reads.
 */
using System;
using GameFramework;
using UIEventSystem;
public class ActivityOnlineGiftTimer : ITimerBehaviour
{
    int countDownLeft;                //倒计时剩余时间
    int countDownAccumulative;        //倒计时累计时间
    TimerInfo timerInfo;
    DateTime lastFlushTime;
    public ActivityOnlineGiftTimer()
    {
        InitTimerInfo();
    }

    public static ActivityOnlineGiftTimer Instance
    {
        get { return SingletonPool.Get<ActivityOnlineGiftTimer>(); }
    }

    public int CountDownLeft
    {
        get { return countDownLeft; }
    }

    public int CountDownAccumulative
    {
        get { return countDownAccumulative; }
    }

    public void ServerDataSyn()
    {
        ActivityTimeCountTypeItem item = ActivityTimeCountTypeItemHolder.Instance.GetTimeCountItem();
        if (item.IsAllTaken())
        {
            UIEventMgr.Raise(ActivityOnlineGiftEvent.CDEnd.ToString());
        }
        else
        {
            // If the tier needs 600 and item.Count is 450, left is 150; if earlier tiers of the
            // same activity sum to 1200, the accumulated count is 1650.
            countDownLeft = item.GetCurrentSubItem().Cfg.Count - item.Count;
            countDownAccumulative = item.GetCurrentSubItem().GetPreCfgsAccumulativeTime() + item.Count;
            if (timerInfo.stop)
            {
                // Restarts only when the wait has not already passed; a negative value leaves the
                // timer stopped, so CDEnd is not raised again on every tick.
                if (countDownLeft >= 0)
                {
                    timerInfo.stop = false;
                }
            }
        }
    }

    void InitTimerInfo()
    {
        countDownLeft = 0;
        countDownAccumulative = 0;
        timerInfo = new TimerInfo(this, 1.0f, 0f);
        TimerManager.Instance.AddTimerEvent(timerInfo);
    }

    public void TimerUpdate()
    {
        // Starting from 1, one tick leaves 0 and the next leaves -1, each raising UpdateTime; the
        // tick after that finds -1, stops the timer and raises CDEnd.
        if (countDownLeft < 0)
        {
            timerInfo.stop = true;
            UIEventMgr.Raise(ActivityOnlineGiftEvent.CDEnd.ToString());    //倒计时小于0时停止计时器
        }
        else
        {
            countDownLeft--;
            countDownAccumulative++;
            UIEventMgr.Raise(ActivityOnlineGiftEvent.UpdateTime.ToString());
        }
    }
}
