/*
 * Handles the world boss death cooldown. checkReAlive turns the user's FightCdTime into seconds
 * left; if any remain, it grays the main camera, shows the revive view and starts a timer.
 * TimerUpdate lowers reliveTime and autoReliveTime by one on each call and refreshes the view.
 * When reliveTime reaches zero, it ungrays the scene and closes the view, and the timer is stopped
 * on the following call. The revive button asks for confirmation with the price for the current
 * purchase count and sends a BuyCD request; a successful reply ends the cooldown at once.
 */
using System;
using GameFramework;
using UnityEngine;
using WorldBoss;

/// <summary>
/// 运维逻辑
/// </summary>
public class WBReAliveLogic : ITimerBehaviour
{
    /// <summary>
    /// Auto-revive countdown shown on the button. It is set only when auto-revive is on, lowered by
    /// the timer, and zeroed by CancelAutoReliveTime.
    /// </summary>
    int autoReliveTime;
    long reliveTime;  //运维时间(秒)
    TimerInfo m_TimeInfo;

    public static WBReAliveLogic Instance
    {
        get { return SingletonPool.Get<WBReAliveLogic>(); }
    }

    /// <summary>
    /// 是否存活
    /// </summary>
    public bool IsAlive()
    {
        return reliveTime <= 0;
    }

    /// <summary>
    /// 调试战斗cd时间
    /// </summary>
    public void DebugFightCdTime()
    {
    }

    /// <summary>
    /// 判断是否处于死亡状态（是否需要cd）
    /// </summary>
    public void checkReAlive()
    {
        WBData bossData = WBDataHolder.Instance.Get();
        WBUserData userData = WBUserDataHolder.Instance.Get();
        // 判断当前bossData是否可用
        if (userData == null || bossData == null || bossData.Version != userData.BossVersion)
        {
            return;
        }
        long currTime = TimeUtil.GetServerTime();
        // The difference is divided by 1000 to get seconds, with integer truncation: 30900 gives
        // 30, and anything under 1000 gives 0, so no view is shown.
        reliveTime = (userData.FightCdTime - currTime)/1000;
        if (reliveTime <= 0)
        {
            return;
        }

        // The gray effect is removed either by TimerUpdate when the countdown ends or by a
        // successful CD purchase.
        GrayScene(true);
        WBReAliveView view = WBReAliveView.ShowView(SetViewDelegate);
        view.SetCountDownText((int)reliveTime);
        checkReliveBtnText(view);

        // The timer is created stopped and registered once; later calls only restart it.
        if (m_TimeInfo == null)
        {
            InitEvent();
        }
        this.StartTimeTick();
    }

    void checkReliveBtnText(WBReAliveView view)
    {
        WBSettingCfg cfg = ICfgHelper<WBSettingCfgHelper, WBSettingCfg>.instance.GetCfg("1");
        bool isAuto = WBBattleReadyViewLogic.Instance.IsAutoRelive();
        if (isAuto)
        {
            // When auto-revive is off, autoReliveTime keeps its previous value, which is 0 after a
            // cancel or after a finished countdown.
            autoReliveTime = (int)cfg.CountDownTime - 1;    //为了客户端显示的时间与服务器实际时间相同
        }
        view.SetReliveBtnText(autoReliveTime);
    }

    /// <summary>
    /// 场景灰态
    /// </summary>
    /// <param name="gray">是否需要灰态</param>
    public void GrayScene(bool gray)
    {
        // The camera is looked up by the object name "MainCamera" on every call.
        GameObject mainCameraObj = GameObject.Find("MainCamera");
        Camera camera = mainCameraObj.GetComponent<Camera>();
        if (gray)
        {
            CameraEffectManager.Instance.AddCameraGrayEffect(camera.transform,1);
        }
        else
        {
            CameraEffectManager.Instance.RemoveCameraGrayEffect(camera.transform);
        }
    }

    /// <summary>
    /// 开始时间计时
    /// </summary>
    private void StartTimeTick()
    {
        m_TimeInfo.stop = false;
    }
    public void InitEvent()
    {
        m_TimeInfo = new TimerInfo(this, 1, 0, false);
        m_TimeInfo.stop = true;
        TimerManager.Instance.AddTimerEvent(m_TimeInfo);
    }
    private void SetViewDelegate(WBReAliveView view)
    {
        view.SetBtnAliveEvt(() =>
        {
            ClickReAliveBtn();
        });

    }
    private void ClickReAliveBtn()
    {
        WBUserData userData = WBUserDataHolder.Instance.Get();
        WBSettingCfg cfg = ICfgHelper<WBSettingCfgHelper, WBSettingCfg>.instance.GetCfg("1");
        // The price is chosen by purchase count, and the last entry is reused after the list runs
        // out. With CdCost "10;20;50": count 0 → 10, count 1 → 20, count 5 → 50.
        string[] costArray = cfg.CdCost.Split(new char[] { ';' });
        int currBuyCost = 0;
        if (userData.CdBuyCount >= costArray.Length)
        {
            currBuyCost = int.Parse(costArray[costArray.Length - 1]);
        }
        else
        {
            currBuyCost = int.Parse(costArray[userData.CdBuyCount]);
        }

        string confirmReAliveStr = ChineseCfgHelper.instance.GetString("WBConfirmReAlive");
        string confirmMsg = string.Empty;
        // Without the template, a fixed code text is shown. Otherwise the template gets the price
        // as {0} and the purchase count as {1}.
        if (confirmReAliveStr == null)
        {
            confirmMsg = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1071").Text;
        }
        else
        {
            confirmMsg = string.Format(confirmReAliveStr, currBuyCost, userData.CdBuyCount);
        }

        UIMsgBox.Show(confirmMsg, CommonConst.TIPS_PROMPT, eMsgBoxType.MB_YESNO, (type) =>
        {
            if (type == eMsgBoxType.MB_YES)
            {
                ConfirmReAive();
            }
        });
    }

    public void ConfirmReAive()
    {
        CommonReqMsg reqMsg = NetMsg_WorldBoss.GetCommonReqMsg(RequestType.BuyCD);

        NetMsg_WorldBoss.Send(reqMsg, (rsp) =>
        {
            if (rsp.isSuccess)
            {
                // Clearing the cooldown here makes the next TimerUpdate call stop the timer.
                reliveTime = 0;
                var view = UIManager.Instance.GetView(ViewID.WB_ReAliveView) as WBReAliveView;
                if (view != null && view.IsVisible())
                {
                    view.CloseAndBackToPreView(null);
                }
                GrayScene(false);
            }
        });
    }

    public void TimerUpdate()
    {
        // Stopping is deferred to the call after the countdown ends, and is done only once.
        if (reliveTime <= 0)
        {
            if (!m_TimeInfo.stop)
            {
                m_TimeInfo.stop = true;
            }
            return;
        }
        // Both counters are lowered before the view is looked up, so the countdown continues even
        // when the view does not exist.
        reliveTime--;
        if (autoReliveTime > 0)
        {
            --autoReliveTime;
        }
        // 运维界面
        WBReAliveView view =  UIManager.Instance.GetView(ViewID.WB_ReAliveView) as WBReAliveView;

        if (view == null)
        {
            return;
        }
        view.SetCountDownText((int)reliveTime);

        view.SetReliveBtnText(autoReliveTime);

        // The final tick removes the gray effect and closes the view if it is shown.
        if (reliveTime <= 0)
        {
            GrayScene(false);
            if (view.IsVisible())
            {
                view.CloseAndBackToPreView(null);
            }
        }
    }

    /// <summary>
    /// 关闭运维界面
    /// </summary>
    public void CloseView()
    {
        var view = UIManager.Instance.GetView(ViewID.WB_ReAliveView) as WBReAliveView;
        if (view != null && view.IsVisible())
        {
            view.CloseAndBackToPreView(null);
        }
    }

    /// <summary>
    /// 初始化死亡读秒
    /// </summary>
    public void InitReliveTime()
    {
        // The button text is recomputed only while the revive view is visible.
        var view = UIManager.Instance.GetView(ViewID.WB_ReAliveView) as WBReAliveView;
        if (view != null && view.IsVisible())
        {
            checkReliveBtnText(view);
        }
    }

    /// <summary>
    /// 取消自动运维时间
    /// </summary>
    public void CancelAutoReliveTime()
    {
        autoReliveTime = 0;
    }
}
