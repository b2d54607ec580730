/*
 * Runs the world boss main screen. showView checks the open-level gate and sends an Enter request.
 * When the reply comes, it starts a timer and opens the view with UpdateView as its setup
 * callback. UpdateView wires the buttons, draws the boss from the held data and its monster and
 * boss configs, and records the data version. While the view is visible, TimerUpdate asks the
 * server for fresh data every few ticks and redraws fully only when the boss version has changed.
 * EnterReadyZone is reached from the fight button or from CheckAndEnterFightReadyView; it enters a
 * world boss saloon and loads the WorldBoss scene, or returns to the main city once the fight
 * phase is over.
 */
using System;
using UnityEngine;
using GameFramework;
using battle;
using saloonService;
using InterLayer;
using WorldBoss;
using CommonReqMsg = WorldBoss.CommonReqMsg;
using CommonRspMsg = WorldBoss.CommonRspMsg;
using RequestType = WorldBoss.RequestType;

public class WBMainViewLogic : ITimerBehaviour
{
    /// <summary>
    /// Number of TimerUpdate calls between two update requests while the main view is visible.
    /// </summary>
    int upDateInterval = 5;
    /// <summary>
    /// Countdown lowered on every TimerUpdate call; when it is zero or below, a request is sent and
    /// it is reset to upDateInterval. It starts at 0, so the first visible tick asks for an update.
    /// </summary>
    int nextUpdateTime;
    /// <summary>
    /// Boss data version last drawn; TimerUpdate compares the refreshed data against it to decide
    /// between a full and a partial redraw.
    /// </summary>
    int bossVersion;
    TimerInfo m_TimeInfo;
    private WBMainViewLogic() { }

    /// <summary>
    /// The single shared instance; the private constructor keeps the timer, version and countdown
    /// state in this one object.
    /// </summary>
    static WBMainViewLogic mainLogic = new WBMainViewLogic();

    public static void showView()
    {
		
		// Stops before any request is sent when the world boss open-level check fails.
		if(!OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.WORLD_BOSS, true))
		{
			return;
		}

        CommonReqMsg reqMsg = NetMsg_WorldBoss.GetCommonReqMsg(RequestType.Enter);
        Action<CommonRspMsg> callBack = (CommonRspMsg rspMsg) =>
        {
            // The callback reads WBDataHolder rather than rspMsg, so it relies on the Enter reply
            // having filled the holder; null data shows a config text tip instead of the view.
            WBData data = WBDataHolder.Instance.Get();
            if (data == null)
            {
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1070").Text);
                return;
            }
            // The timer is registered before the view opens, so polling can start as soon as the
            // view is visible.
            mainLogic.checkTimeInfo();
            WBMainView.Show(mainLogic.UpdateView);
        };

        NetMsg_WorldBoss.Send(reqMsg, callBack);
    }

    void checkTimeInfo()
    {
        // The guard makes repeated showView calls register a single timer event for the shared
        // instance.
        if (m_TimeInfo == null)
        {
            m_TimeInfo = new TimerInfo(this, 1, 0, false);
            m_TimeInfo.stop = false;
            TimerManager.Instance.AddTimerEvent(m_TimeInfo);
        }
    }

    void UpdateView(WBMainView view)
    {
        WBData data = WBDataHolder.Instance.Get();
        if (data == null)
        {
            Debug.LogError("世界boss数据为null");
            return;
        }

        Monster monster = battle.MonsterCfgMgr.Instance.GetById(data.MonsterCfgId);
        WBCfg cfg = ICfgHelper<WBCfgHelper, WBCfg>.instance.GetCfg(data.WbcfgId);
        // If either config is missing, the method logs and returns before any button is wired or
        // anything is drawn.
        if (monster == null || cfg == null )
        {
            Debug.LogError("找不到配置id为：" + data.WbcfgId + "的世界boss配置");
            return;
        }

        view.SetBtnCloseEvt(() => { view.CloseAndBackToPreView(null); });

        CopyCfg copyCfg = CopyCfgHelper.Instance.GetCopyCfg(cfg.CopyId);

        view.SetBtnFightEvt(() => { mainLogic.EnterReadyZone(); });
		view.SetBtnRuleEvt(() => { WBRuleLogic.ShowLogicView(); });
		view.SetBtnRwRuleEvt(() =>{ 
			WBRewardRuleLogic.Instance.ShowView ();	
		});

        // Stored before the first draw, so a later poll redraws fully only when the server version
        // differs from the one drawn here.
        bossVersion = data.Version;
        view.UpdateInternal(data, cfg, monster, true);

    }

	/// <summary>
	/// 其他界面进入世界boss界面时调用
	/// </summary>
	public static void CheckAndEnterFightReadyView()
	{
        WBData data = WBDataHolder.Instance.Get();
        if (data == null)
        {
            Debug.LogError("世界boss数据为null");
            return;
        }

        // If the boss is no longer in its fight state, the main city scene is loaded instead.
        if (!WBDataHolder.Instance.isFightState())
        {
            LoadSceneLogic.Show("MainCitynew");
            return; //已经不在战斗状态了
        }

        Monster monster = battle.MonsterCfgMgr.Instance.GetById(data.MonsterCfgId);
        WBCfg cfg = ICfgHelper<WBCfgHelper, WBCfg>.instance.GetCfg(data.WbcfgId);

        if (monster == null || cfg == null)
        {
            Debug.LogError("找不到配置id为：" + data.WbcfgId + "的世界boss配置");
            return;
        }
		// The boss data is refreshed from the server before EnterReadyZone checks the state again.
		NetMsg_WorldBoss.RequestUpdate(mainLogic.EnterReadyZone);
	}

    private void EnterReadyZone()
    {
        WBData data = WBDataHolder.Instance.Get();
        // Only PreStart and FightStart allow entry; any other state sends the player back to the
        // main city.
        if (data.State != WBState.PreStart && data.State != WBState.FightStart)
        {
            Debug.Log("进入世界boss备战区时发现已经不在战斗状态");
            LoadSceneLogic.Show("MainCitynew");
            return;
        }
        // The saloon is created before Enter. The scene switch happens in Enter's callback, after
        // the currently shown main-city views are saved.
        SaloonMgr.NewSaloon(SaloonType.WorldBoss);
        SaloonMgr.Enter(() =>
        {
            UIManager.Instance.SaveCurrentShowViews(GameSceneType.MainCity);
            LoadSceneLogic.Show("WorldBoss");
        });


    }

    /// <summary>  
    /// 获取万字符串  
    /// </summary>  
    /// <param name="num">实际数字</param>  
    /// <returns>带单位</returns>  
    public static string GetTenThousandStr(long num)
    {
        // Values are truncated, not rounded, to one decimal. Example: 123456 → 12.3456 → 123 →
        // "12.3万"; 150000000 → 1.5 → 15 → "1.5亿"; 200000 → 20 → "2万". Values below 10000 print as
        // they are.
        if (num < 10000)
        {
            return num.ToString();
        }
        else if (num >= 10000 && num < 100000000)
        {
            double data = num * 1.00 / 10000;
            int newData = (int)(data * 10);
            return (newData * 1.0f / 10) + "万";
        }
        else
        {
            double data = num * 1.00 / 100000000;
            int newData = (int)(data * 10);
            return (newData * 1.0f / 10) + "亿";
        }
    }

    public void TimerUpdate()
    {
        // The decrement runs before the early returns, so the countdown keeps running while the
        // view is hidden, and a request fires on the first visible tick after it has run out.
        --nextUpdateTime;
        WBData data = WBDataHolder.Instance.Get();
        if (data == null)
        {
            return;
        }
        WBMainView mainView = UIManager.Instance.GetView(ViewID.WB_MainView) as WBMainView;
        if (mainView == null || !mainView.IsVisible())
        {
            return;
        }
        if (nextUpdateTime <= 0)
        {
            nextUpdateTime = upDateInterval;
            // The callback uses the data and mainView references taken on this tick.
            NetMsg_WorldBoss.RequestUpdate(() =>
            {
                Monster monster = battle.MonsterCfgMgr.Instance.GetById(data.MonsterCfgId);
                WBCfg cfg = ICfgHelper<WBCfgHelper, WBCfg>.instance.GetCfg(data.WbcfgId);
                if (monster == null || cfg == null)
                {
                    return;
                }
                bool fullChange = false;
                // 如果收到推送后更新了boss的版本,那么就做一次完全更新
                if (data.Version != this.bossVersion)
                {
                    fullChange = true;
                    this.bossVersion = data.Version;
                }
                mainView.UpdateInternal(data, cfg, monster, fullChange);
            });
        }
    }
}
