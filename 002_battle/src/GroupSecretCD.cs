/*
 * Runs a once-per-second countdown through Unity's InvokeRepeating, calling the in-progress
 * callback with each remaining second and the end callback once the count has passed zero.
 */
using System;
using UnityEngine;

public class GroupSecretCD : MonoBehaviour
{
    //持续循环的计时函数名称
    private string cdFunc = "TimeCountDowning";
    //持续循环的计时时间
    private int cdTime;
    //持续计时回调
    private Action<int> InCDFunc;
    //计时结束回调
    private Action endCDFunc;

    //设置刷新CD时间
    public bool ResetCDTime(int time, Action<int> InCdCallBack, Action endCDCallBack)
    {
        this.cdTime = time;
        this.InCDFunc = InCdCallBack;
        this.endCDFunc = endCDCallBack;
        ReaptingTick();
        return true;
    }

    //开始重复计时
    private void ReaptingTick()
    {
        CancelInvoke(cdFunc);
        InCDFunc(this.cdTime);
        InvokeRepeating(cdFunc, 1.0f, 1.0f);
    }

    //取消计时函数
    public void CancelTimer()
    {
        this.CancelInvoke(cdFunc);
    }

    //计时函数进行
    private void TimeCountDowning()
    {
        // With a time of 3, the in-progress callback sees 3 at the start and then 2, 1 and 0 on
        // later ticks; the fourth tick fires the end callback and stops the timer.
        if (cdTime <= 0)
        {
            this.endCDFunc();
            CancelInvoke(cdFunc);
        }
        else
        {
            cdTime--;
            InCDFunc(cdTime);
        }
    }
}
