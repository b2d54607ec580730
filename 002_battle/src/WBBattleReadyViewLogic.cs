
/*
 * Drives the world boss battle-ready screen. Show opens the view with Update as its refresh
 * callback and registers a one-second timer whose TimerUpdate runs the countdowns. The auto-fight
 * and auto-relive flags and the two counters, countDownTime and autoReliveTime, are shared by the
 * button handlers, the timer and calls from other logic classes such as CancelAutoFight and
 * ReliveNotify. While the boss fight runs with auto-fight on, each tick spends the relive
 * countdown first and then the fight countdown; at zero, with the hero alive and the fight
 * cooldown over, the lineup screen opens. While the view is visible, the server is asked for fresh
 * data every five ticks.
 */
using GameFramework;
using System;
using UnityEngine;
using WorldBoss;

public class WBBattleReadyViewLogic : GameFramework.ITimerBehaviour
{
    public static WBBattleReadyViewLogic Instance
    {
        get { return SingletonPool.Get<WBBattleReadyViewLogic>(); }
    }

    /// <summary>
    /// Number of timer ticks between server refresh requests; TimerUpdate counts nextUpdateTime
    /// down by one per tick and reloads it from here.
    /// </summary>
    private float updateIntervel = 5f;
    /// <summary>
    /// Starts at 0, so the first tick that finds the view visible sends a refresh request at once.
    /// </summary>
    private float nextUpdateTime;

    /// <summary>
    /// Created only once, in checkTimeInfo, so repeated Show calls never register a second timer.
    /// </summary>
    private TimerInfo m_TimeInfo;

    private bool autoFight;//挂机
    private bool autoRelive;//自动复活
    private int autoReliveTime;//自动复活时间
    /// <summary>
    /// Counted in timer ticks and reloaded from setting "1" CountDownTime when auto-fight toggles
    /// or the hero revives.
    /// </summary>
    int countDownTime;//倒计时出战

    public WBBattleReadyViewLogic()
    {
    }

    /// <summary>
    /// The view is opened first and the timer is registered after it; the timer's ticks do nothing
    /// while the view is not visible.
    /// </summary>
    public void Show(Action<GameObject> saloonCallBack)
    {
        WBBattleReadyView.ShowView(Update, saloonCallBack);
        checkTimeInfo();
    }

    private void checkTimeInfo()
    {
        if (m_TimeInfo == null)
        {
            m_TimeInfo = new TimerInfo(this, 1f, 0, false);
            m_TimeInfo.stop = false;
            TimerManager.Instance.AddTimerEvent(m_TimeInfo);
        }
    }

    /// <summary>
    /// Stops early with an error when the boss data or either config is missing, so the buttons
    /// stay unbound in that case.
    /// </summary>
    void Update(WBBattleReadyView view)
    {
        var data = WBDataHolder.Instance.Get();
        if(data == null)
        {
            UnityEngine.Debug.LogError("世界boss数据为null");
            return;
        }
        var monsterCfg = battle.MonsterCfgMgr.Instance.GetById(data.MonsterCfgId);
        var cfg = WBCfgHelper.instance.GetCfg(data.WbcfgId);
        if(monsterCfg == null || cfg == null)
        {
            UnityEngine.Debug.LogError("找不到配置id为：" + data.WbcfgId + "的世界boss配置");
            return;
        }
        view.SetAutoReliveSelectBtnEvt(() => 
        {
            SetAutoRelive(view);
        });
        view.SetAutoFightBtnEvt(() => 
        {
            SetAutoFight();
        });
        // Closing clears both auto flags, so the countdowns stop once the player is back in the
        // main city.
        view.SetCloseBtnEvt(() => 
        {
            WBReAliveLogic.Instance.CloseView();
            autoFight = false;
            autoRelive = false;
            MainCityOpenWindow.BackMainSceen();
        });
        view.SetRuleBtnEvt(() => 
        {
            WBRuleLogic.ShowLogicView();
        });
        view.SetInspireBtnEvt(() => 
        {
            WBInspireLogic.Instance.Show();
        });

        view.SetArrowBtnEvt(() => 
        {
            view.TranformRankUI();
        });

        view.ShowAutoFightTips(autoFight);
        view.ShowAutoRelive(autoRelive);

        view.UpdateView(data, cfg, monsterCfg);
        // While auto-relive is on, each refresh reloads the relive countdown from the config.
        initCountDownTime();
    }

    void initCountDownTime()
    {
        if(autoRelive)
        {
            SetNextAutoReliveTime();
        }
    }

    /// <summary>
    /// Turning auto-fight on waits for the server's reply, and the flag is set only in its
    /// callback; turning it off happens locally and at once.
    /// </summary>
    private void SetAutoFight()
    {
        if(autoFight == false)
        {
            var req = NetMsg_WorldBoss.GetCommonReqMsg(WorldBoss.RequestType.ApplyAutoFight);
            NetMsg_WorldBoss.Send(req, (rspObj) => 
            {
                autoFight = true;
                SetAutoFightInternal();
            });
        }
        else
        {
            autoFight = false;
            SetAutoFightInternal();
        }
    }

    /// <summary>
    /// Auto-relive is reset and the fight countdown is reloaded only when the battle view is
    /// active; otherwise only the autoFight flag changes.
    /// </summary>
    void SetAutoFightInternal()
    {
        var view = UIManager.Instance.GetView(ViewID.WB_BattleView) as WBBattleReadyView;
        if (view && view.isActiveAndEnabled)
        {
            var cfg = WBSettingCfgHelper.instance.GetCfg("1");
            autoRelive = false;
            countDownTime = (int)cfg.CountDownTime;
            view.ShowAutoFightTips(autoFight);
            view.ShowAutoRelive(autoRelive);
        }
    }

    /// <summary>
    /// Called from the lineup screen (back, magic change) and from the result panel's damage
    /// button; the flags and counters are reset even when the view is closed.
    /// </summary>
    public void CancelAutoFight()
    {
        autoRelive = false;
        countDownTime = 2;
        autoFight = false;
        var view = UIManager.Instance.GetView(ViewID.WB_BattleView) as WBBattleReadyView;
        if (view && view.isActiveAndEnabled)
        {
            view.ShowAutoFightTips(autoFight);
            view.ShowAutoRelive(autoRelive);
        }
    }

    /// <summary>
    /// Turning on loads autoReliveTime from the config and starts the relive logic's own timer;
    /// turning off zeroes the counter and cancels that timer.
    /// </summary>
    void SetAutoRelive(WBBattleReadyView view)
    {
        if(autoRelive == false)
        {
            SetNextAutoReliveTime();
            WBReAliveLogic.Instance.InitReliveTime();
        }
        else
        {
            autoRelive = false;
            autoReliveTime = 0;
            WBReAliveLogic.Instance.CancelAutoReliveTime();
        }
        view.ShowAutoRelive(autoRelive);
    }

    void SetNextAutoReliveTime()
    {
        var userdata = WBUserDataHolder.Instance.Get();
        var cfg = WBSettingCfgHelper.instance.GetCfg("1");
        autoReliveTime = (int)cfg.CountDownTime;
        autoRelive = true;
    }

    /// <summary>
    /// Example with CountDownTime 10 and auto-relive on: the first 10 ticks bring autoReliveTime
    /// from 10 to 0 and only then does countDownTime count down, so the shown auto-battle time
    /// falls 20, 19 … 0.
    /// </summary>
    public void TimerUpdate()
    {
        nextUpdateTime--;
        var data = WBDataHolder.Instance.Get();
        // The award state clears both flags even while the view is hidden.
        if (data != null && data.State == WBState.SendAward)
        {
            autoFight = false;
            autoRelive = false;
        }
        var view = UIManager.Instance.GetView(ViewID.WB_BattleView) as WBBattleReadyView;
        // A hidden view also skips the server refresh below, though nextUpdateTime keeps counting
        // down.
        if (GameUtil.IsVisible(view) == false) return;
        checkFightStartCount(view);
        checkActiveEnd(view);
        if (data != null && data.State == WBState.FightStart)
        {
            if(autoFight == true)
            {
                if(autoRelive == true && autoReliveTime > 0)
                {
                    autoReliveTime--;
                }
                else if(countDownTime > 0)
                {
                    countDownTime--;
                }
            }
            // The relive check runs after this tick's decrement, so it sees the already lowered
            // autoReliveTime.
            checkReliveTimeUp();
            checkAutoFightTimeUp(view);
        }
        if (nextUpdateTime <= 0)
        {
            nextUpdateTime = updateIntervel;
            NetMsg_WorldBoss.RequestUpdate(excuteUpdateView);
        }
    }

    /// <summary>
    /// The text shows the fight countdown plus any remaining relive time, and it updates only while
    /// the hero is alive.
    /// </summary>
    void checkAutoFightTimeUp(WBBattleReadyView view)
    {
        if(WBReAliveLogic.Instance.IsAlive() == false) return;
        if(autoFight && countDownTime >= 0)
        {
            var time = countDownTime;
            if(autoRelive && autoReliveTime > 0)
            {
                time += autoReliveTime;
            }
            view.SetAutoBattleCountDownText(time);
        }
        // Once countDownTime is 0, this opens the lineup screen on every tick until ReliveNotify,
        // CancelAutoFight or SetAutoFightInternal reloads the counter.
        if (autoFight == false || countDownTime > 0) return;
        var userData = WBUserDataHolder.Instance.Get();
        if(userData.FightCdTime > TimeUtil.GetServerTime()) return;
        WBEmbattleLogic.ShowView();
    }

    /// <summary>
    /// Confirms the revive on the tick that leaves autoReliveTime at 1. Example: 3 becomes 2, then
    /// 2 becomes 1 and the revive is confirmed; the next tick reaches 0.
    /// </summary>
    void checkReliveTimeUp()
    {
        if (autoRelive == false) return;
        if (autoReliveTime <= 0) return;
        if (WBReAliveLogic.Instance.IsAlive()) return;
        if (autoReliveTime == 1)
        {
            WBReAliveLogic.Instance.ConfirmReAive();
        }
    }

    /// <summary>
    /// t is in milliseconds. The start countdown shows from BeforeBattleCountTime seconds before
    /// the start until 10 seconds after it. Example: with a limit of 30, 25000 ms left gives 25 and
    /// is shown, while -12000 ms gives -12 and is not.
    /// </summary>
    void checkFightStartCount(WBBattleReadyView view)
    {
        var data = WBDataHolder.Instance.Get();
        if (data == null) return;
        var cfg = WBCfgHelper.instance.GetCfg(data.WbcfgId);
        if (cfg == null) return;
        var t = (data.StartTime - TimeUtil.GetServerTime());
        var beforeBattleCountTime = WBSettingCfgHelper.instance.GetCfg("1");
        var realTime = (t / 1000);
        if (view && realTime <= beforeBattleCountTime.BeforeBattleCountTime && realTime >= -10)
        {
            view.UpdateBeginTimeStr(t);
        }
    }

    /// <summary>
    /// Runs as the refresh request's callback, so it checks again that the view is still visible
    /// and the data still present.
    /// </summary>
    void excuteUpdateView()
    {
        var view = UIManager.Instance.GetView(ViewID.WB_BattleView) as WBBattleReadyView;
        if (GameUtil.IsVisible(view) == false) return;
        var data = WBDataHolder.Instance.Get();
        if (data == null) return;
        var cfg = WBCfgHelper.instance.GetCfg(data.WbcfgId);
        var monsterCfg = battle.MonsterCfgMgr.Instance.GetById(data.MonsterCfgId);
        if (data == null || view == null || cfg == null || monsterCfg == null) return;
        view.UpdateView(data, cfg, monsterCfg);
    }

    /// <summary>
    /// time is the seconds left until the end: from 0 to -4 the end tips show, and from -5 on the
    /// player is sent back through the main view's check.
    /// </summary>
    void checkActiveEnd(WBBattleReadyView view)
    {
        if (view)
        {
            var data = WBDataHolder.Instance.Get();
            if (data == null) return;
            var cfg = WBCfgHelper.instance.GetCfg(data.WbcfgId);
            if (cfg == null) return;
            var time = (data.EndTime - TimeUtil.GetServerTime()) / 1000;
            if (time <= 0 && time >= -4)
            {
                view.ShowEndTips();
            }
            else if (time <= -5)
            {
                WBMainViewLogic.CheckAndEnterFightReadyView();
            }
        }
    }

    public bool IsAutoRelive()
    {
        return autoRelive;
    }

    public bool IsAutoFight()
    {
        return autoFight;
    }

    /// <summary>
    /// After a revive the fight countdown restarts from the full configured value.
    /// </summary>
    public void ReliveNotify()
    {
        var cfg = WBSettingCfgHelper.instance.GetCfg("1");
        countDownTime = (int)cfg.CountDownTime;
    }
}
