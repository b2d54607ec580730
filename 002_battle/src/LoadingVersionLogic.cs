/*
 * Shows a version splash whose background and text come from config. A repeating 0.1-second timer
 * advances the progress bar until the configured duration elapses, then the view closes and the
 * callback given to Show runs. The TimerInfo is built around this instance, so its ticks arrive as
 * TimerUpdate calls.
 */
using System;
using GameFramework;

public class LoadingVersionLogic: ITimerBehaviour 
{
    private float each = 0.1f; //0.1s timer
    private TimerInfo timeInfo;
    private LoadingVersionView view;
    private CONFIG_LoadingVersion.LoadingVersion cfg;
    /// <summary>
    /// Number of timer ticks since the last Show; progress is counter times each, divided by max.
    /// </summary>
    private int counter = 0;
    private float max;
    private System.Action action;
    public static LoadingVersionLogic Instance
    {
        get { return SingletonPool.Get<LoadingVersionLogic>(); }
    }
   
    public void Show(Action action)
    {
        if (CSharpFunctionToLua.Check("LoadingVersionLogic", "Show")) { CSharpFunctionToLua.CallLuaFunction("LoadingVersionLogic", "Show", new object[] { action }); return; }
        view = LoadingVersionView.Show();
        this.action = action;
        Init();
    }
    private void Init()
    {
        cfg = LoadingVersionHelper.GetVersionInfoCfg();

        view.SetBgInfo(cfg.bgSprite);
        view.SetBgTips(cfg.text);
        view.InitProgressValue(); // 进度条 cai 0.0f
        InitTimerInfo();
        view.SetVersion();
    }

    /// <summary>
    /// The timer is created only once per singleton; showing the splash again resets counter and
    /// duration and restarts the existing timer.
    /// </summary>
    private void InitTimerInfo()
    {
        counter = 0;
        max = cfg.duration;
        // The timer is registered with TimerManager only once; later Shows just clear its stop
        // flag.
        if (timeInfo != null)
        {
            timeInfo.stop = false;
        }
        else
        {
            timeInfo = new TimerInfo(this, each, 0f, false);
            timeInfo.stop = false;
            TimerManager.Instance.AddTimerEvent(timeInfo);
        }
    }

    public void TimerUpdate()
    {
        if (CSharpFunctionToLua.Check("LoadingVersionLogic", "TimerUpdate")) { CSharpFunctionToLua.CallLuaFunction("LoadingVersionLogic", "TimerUpdate", new object[] { }); return; }
        counter++;
        // With a duration of 2, ticks 1 to 19 set progress from 0.05 to 0.95, and the 20th tick
        // stops the timer and finishes.
        if (counter * each >= max)
        {
            timeInfo.stop = true;
            view.CloseAndBackToPreView(null);
            // The callback runs after the view has been asked to close.
            action();
        }
        else
        {
            view.SetProgressValue((counter * each) / max);
        }
    }
}
