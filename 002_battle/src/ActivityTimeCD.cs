/*
 * Unity component that counts down whole seconds: it reports the start value at once, then lowers
 * and reports it each second, and a tick finding zero calls endCallback and stops. Time 2 reports
 * 2, then 1, then 0, and ends after three seconds.
 */
using System;
using UnityEngine;
public class ActivityTimeCD : MonoBehaviour
{
    //记录倒数时间。单位：秒
    int CDTime = 0;       //活动的倒计时时间, 秒为单位
    /// <summary>
    /// InvokeRepeating and CancelInvoke find the method by this name, so it must match
    /// TimeCountDonwing exactly.
    /// </summary>
    string CDFunc = "TimeCountDonwing";       //反射，指调用方法名字
    System.Action<int> callback = null;       //回调函数，活动倒计时时调用
    System.Action endCallback = null;       //回调函数，活动结束时调用

    //reset CD time for every seconds
    public bool ResetCDTime(int time, System.Action<int> callback, System.Action endCallback)
    {
        if (time < 0)
        {
            ClearCDTime();     //小于0为清除，例如数据错误
            return false;
        }

        this.CDTime = time;
        this.callback = callback;
        this.endCallback = endCallback;
        ReaptingTick();
        return true;
    }

    public bool ClearCDTime()
    {
        CancelInvoke(CDFunc);
        return true;
    }

    void ReaptingTick()
    {
        // Cancelling first keeps a reset from stacking a second repeating timer.
        CancelInvoke(CDFunc);
        callback(CDTime);
        InvokeRepeating(CDFunc, 1.0f, 1.0f);
    }

    void TimeCountDonwing()
    {
        if (CDTime <= 0)
        {
            endCallback();
            CancelInvoke(CDFunc);
        }
        else
        {
            if (null != callback)
            {
                --CDTime;
                callback(CDTime);
            }
        }
    }
}
