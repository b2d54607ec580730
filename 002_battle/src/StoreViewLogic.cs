/*
 * Drives the store window. It chooses which store to open and checks level, data and remaining
 * open time before showing the view. It then binds button handlers and keeps the countdown,
 * refresh text, currency, draw costs and red points up to date. State lives in storeType, store
 * (the StoreData read from GameData) and storeView, and most methods read store directly, so it
 * must be reloaded whenever storeType changes. Opening goes through ShowView, ProcessShowView,
 * InitStoreType and CheckCanOpenStore; InitView then binds the view, draws the current tab and
 * starts a one-second RefreshTime loop that ResetStoreView ends. Each public method first asks
 * CSharpFunctionToLua.Check whether a Lua version is registered under this class and method name
 * and, if so, forwards its arguments there and skips the C# body.
 */
using UnityEngine;
using System.Collections.Generic;
using GameFramework;
using System;
using NSGameData;


public class StoreViewLogic
{
    UIStoreView storeView;
    StoreData store;
    eStoreType storeType;
    TimeSpan retTime;

    public static StoreViewLogic GetInstance()
    {
        return SingletonPool.Get<StoreViewLogic>();
    }

    /// <summary>
    /// Each read asks UIManager for the current store view and replaces the cached field when they
    /// differ, so after the getter the field matches what the manager returns, including null.
    /// </summary>
    public UIStoreView StoreView
    {
        get
        {
            View view = UIManager.Instance.GetView(ViewID.UIStoreView);
            if (storeView != null)
            {
                if (view != storeView)
                {
                    storeView = (UIStoreView)view;
                }
            }
            else
            {
                storeView = (UIStoreView)view;
            }
            return storeView;
        }
        set
        {
            storeView = value;
        }
    }

    /// <summary>
    /// 显示商店
    /// </summary>
    public UIStoreView ShowView(eStoreType type, System.Action<eStoreType> action, bool isGoTo)
    {
        // When Lua handles the call, no view is returned to the C# caller.
        if (CSharpFunctionToLua.Check("StoreViewLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("StoreViewLogic", "ShowView", new object[] { type, action, isGoTo });
            return null;
        }

        return ProcessShowView(type, action, isGoTo);
    }

    private UIStoreView ProcessShowView(eStoreType type, System.Action<eStoreType> action, bool isGoTo)
    {
        // InitStoreType can leave store pointing at the Waken store or null, so the data is
        // re-read here for the type it finally chose.
        InitStoreType(type, isGoTo);
        store = NSGameData.GameData.Instance.getStoreByType(storeType);
        // On failure the view is not opened and null is returned; CheckCanOpenStore has already
        // shown its tip where the failing check has one.
        if (!CheckCanOpenStore())
        {
            return null;
        }
        storeView = UIStoreView.Show(storeType);
        StoreMgr.instance.checkAutoSell();
        return storeView;
    }
    /// <summary>
    /// 初始化商店类型
    /// </summary>
    /// <param name="type"></param>
    /// <param name="isGoTo"></param>
    private void InitStoreType(eStoreType type, bool isGoTo)
    {
        // A General request without isGoTo is redirected to the Waken store whenever GameData has
        // Waken data, and this also overwrites store as a side effect. With isGoTo the General
        // store is kept as asked. Example: General, isGoTo false, Waken data present gives
        // storeType Waken.
        if (type == eStoreType.General)//没有配置界面参数
        {
            if (isGoTo)
            {
                this.storeType = type;
                return;
            }
            this.store = GameData.Instance.getStoreByType(eStoreType.Waken);
            if (this.store != null)
            {
                this.storeType = eStoreType.Waken;
            }
            else
            {
                this.storeType = type;
            }
        }
        else
        {
            this.storeType = type;
        }
    }
    /// <summary>
    /// 商店关闭调用
    /// </summary>
    /// <param name="type"></param>
    public void StoreCloseHandler(eStoreType type)
    {
        if (CSharpFunctionToLua.Check("StoreViewLogic", "StoreCloseHandler"))
        {
            CSharpFunctionToLua.CallLuaFunction("StoreViewLogic", "StoreCloseHandler", new object[] { type });
            return;
        }

        // Unity's implicit bool conversion treats a missing or destroyed view as absent, and then
        // nothing is done.
        if (!storeView)
        {
            return;
        }
        //如果是其他的商店关闭功能
        if (storeType != type)
        {
            // Another store closed while this one stays open: only the tab list is rebuilt, with
            // the current store still selected.
            storeView.BindingStoreTab(storeType);
        }
        else//如果是当前商店关闭功能
        {
            // The open store itself closed: selection falls back as for an open with no target
            // (General, or Waken when its data exists), and the window is rebuilt only if that
            // store passes CheckCanOpenStore.
            InitStoreType(eStoreType.General, false);
            store = NSGameData.GameData.Instance.getStoreByType(storeType);
            if (!CheckCanOpenStore())
            {
                return;
            }
            GetInstance().InitView();
        }
    }

    /// <summary>
    /// 初始化商店界面
    /// </summary>
    public void InitView()
    {
        if (CSharpFunctionToLua.Check("StoreViewLogic", "InitView"))
        {
            CSharpFunctionToLua.CallLuaFunction("StoreViewLogic", "InitView", new object[0]);
            return;
        }

        // CountDown runs first so m_nSecD is set before RefreshView draws the time text; it needs
        // store to be non-null.
        CountDown(this.storeType);
        BindingStoreView();
        RefreshView();
        // The previous loop's cancel action is passed through DoOnceNull and the field replaced
        // before RefreshTime schedules a new loop.
        cancelTimer = cancelTimer.DoOnceNull();
        RefreshTime();
    }
    /// <summary>
    /// 绑定数据
    /// </summary>
    void BindingStoreView()
    {
        // Goes through the StoreView property so the handlers are bound to the view instance the
        // UI manager currently holds.
        storeView = StoreView;
        storeView.BindingStoreTab(storeType);
        storeView.RefreshClick(OnRefreshClick);
        storeView.CloseClick(OnStoreViewCloseClick);
        storeView.ExchangeClick(OnExchangeClick);
        storeView.ViewRewardClick(OnViewRewardClick);
        storeView.DrawOneClick(OnDrawOneClick);
        storeView.DrawTenClick(OnDrawTenClick);
        storeView.ActiveStore(storeType);
    }

    /// <summary>
    /// 检查能否打开商店
    /// </summary>
    /// <returns></returns>
    private bool CheckCanOpenStore()
    {
        // Checks run in order: missing config fails without a tip, then player level against
        // levelLimit, then missing StoreData, then the remaining open time of Interval stores.
        // Each check after the first shows its own text tip when it fails.
        StoreCfg cfg = StoreHelper.instance.GetStoreCfg(storeType);
        if (cfg == null)
        {
            return false;
        }
        //开启商店时的判断条件
        tagPlayerData data = GameData.MainRole;
        if (data.Level < cfg.levelLimit)
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("946").Text + cfg.levelLimit + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("905").Text);
            return false;
        }
        StoreData storeData = GameData.Instance.getStoreByType(storeType);
        if (storeData == null)
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("928").Text);
            return false;
        }

        // CountDown reads the store field rather than storeData; both callers set store from
        // getStoreByType for the same storeType before calling.
        if (storeData != null && storeData.existType == eStoreExistType.Interval)
        {
            //这个倒计时仅指该商店id的初始化时间，后面做商店随机替换的时候，这个时间判断应该放舍去
            CountDown(storeType);
            // No seconds left raises the CloseStore UI event with this store's type and refuses to
            // open.
            if (m_nSecD <= 0)
            {
                UIEventSystem.UIEventMgr.Raise(Store.StoreEvents.CloseStore.ToString(), storeData.type);
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("929").Text);
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 刷新店铺合法性判断
    /// </summary>
    /// <param name="nType"></param>
    void RefreshStore(eMsgBoxType nType)
    {
        // Confirmation callback from the refresh message box; only the Yes answer continues. The
        // price is the entry at index refreshNum of refreshCost split on '_', e.g. refreshCost
        // "10_20_50" with refreshNum 1 gives 20. A true result from checkEnoughByType stops here
        // without sending the request.
        if (nType == eMsgBoxType.MB_YES)
        {
            int count = int.Parse(store.cfg.refreshCost.Split('_')[store.refreshNum]);
            if (GameUtil.checkEnoughByType((eSpecialItemId)store.cfg.costType, count)) return;
            NetMsg_Store.SendRefreshStore(storeType);
        }
    }

    /// <summary>
    /// 刷新时间
    /// </summary>
    public void RefreshTime()
    {
        if (CSharpFunctionToLua.Check("StoreViewLogic", "RefreshTime"))
        {
            CSharpFunctionToLua.CallLuaFunction("StoreViewLogic", "RefreshTime", new object[0]);
            return;
        }

        // Each pass updates the countdown text once and schedules itself again after one second.
        // The cancel action returned by Run is kept so that ResetStoreView and InitView can end
        // the chain.
        GetSpecialStoreTime(store);
        cancelTimer = MultiTasks.AsynUITask.Run(1f, RefreshTime);
    }
    /// <summary>
    /// Remaining seconds before an Interval store closes, set by CountDown and decremented by
    /// GetSpecialStoreTime.
    /// </summary>
    int m_nSecD;
    Action cancelTimer;
    private void GetSpecialStoreTime(StoreData store)
    {
        // Only Interval stores count down. delta starts at 0 and reaches 1 after one increment, so
        // each call that finds time left removes exactly one second.
        if (store != null && store.existType == eStoreExistType.Interval)
        {
            delta++;
            if (delta >= 1)
            {
                if (m_nSecD > 0)
                {
                    delta = 0;
                    m_nSecD--;
                    // Example: m_nSecD 3725 becomes 3724, which formats as 01:02:04 through
                    // fillZero.
                    TimeSpan retime = new TimeSpan(0, 0, m_nSecD);
                    tagPlayerData data = NSGameData.GameData.MainRole;
                    // Players at or above the store's vipLimit see the next scheduled refresh
                    // time; others see the countdown followed by the VIP requirement text.
                    if (data.Vip >= store.cfg.vipLimit)
                    {
                        storeView.SetRefreshText(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("947").Text + GetRetime(store));
                    }
                    else
                    {
                        string icfgvip = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("948").Text + store.cfg.vipLimit + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("949").Text;
                        storeView.SetRefreshText(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("936").Text + fillZero(retime.Hours) + ":" + fillZero(retime.Minutes) + ":" + fillZero(retime.Seconds) + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("358").Text+icfgvip);
                    }
                    // Reaching zero on this tick raises CloseStore once from here, because later
                    // calls find m_nSecD at 0 and skip this block.
                    if (m_nSecD == 0)
                    {
                        UIEventSystem.UIEventMgr.Raise(Store.StoreEvents.CloseStore.ToString(), store.type);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Returns fixed text when autoRetime is empty. Otherwise each '_'-separated entry is read as
    /// hour from characters 0–1 and minute from 3–4, and the first entry later than the server's
    /// current hour and minute is shown. If none is later, the first entry is shown with different
    /// leading text. Example: entries 09:00 and 21:00 at 10:30 pick 21:00, and at 22:00 fall back
    /// to 09:00. An entry shorter than five characters makes Substring throw.
    /// </summary>
    private string GetRetime(StoreData store)
    {
        //case1: 没有配置刷新类型了
        if (string.IsNullOrEmpty(store.cfg.autoRetime))
        {
            return ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("938").Text;
        }

        //case2: “11_15、13_15、” 这种形式
        DateTime serverDate = TimeUtil.GetServerDate();
        string[] strTimeArr = store.cfg.autoRetime.Split('_');
        int h = 0, m = 0;
        foreach (string strTime in strTimeArr)
        {
            h = int.Parse(strTime.Substring(0, 2));
            m = int.Parse(strTime.Substring(3, 2));

            if (serverDate.Hour < h || (serverDate.Hour == h && serverDate.Minute < m))
            {
                return ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("939").Text + strTime + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("940").Text;
            }
        }

        h = int.Parse(strTimeArr[0].Substring(0, 2));
        m = int.Parse(strTimeArr[0].Substring(3, 2));
        return ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("941").Text + strTimeArr[0] + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("940").Text;
    }
    /// <summary>
    /// Pads single digits to two characters, e.g. 5 gives "05" and 12 stays "12", for hh:mm:ss
    /// text.
    /// </summary>
    private string fillZero(int time)
    {
        if (time >= 10)
            return time.ToString();
        else
            return "0" + time;
    }
    /// <summary>
    /// 购买成功后
    /// </summary>
    /// <param name="commodity"></param>
    public void BuySucceed(CommodityData commodity)
    {
        if (CSharpFunctionToLua.Check("StoreViewLogic", "BuySucceed"))
        {
            CSharpFunctionToLua.CallLuaFunction("StoreViewLogic", "BuySucceed", new object[] { commodity });
            return;
        }

        // Data is re-read before the view update so that BuySuccess and RefreshCost see the
        // post-purchase StoreData.
        RefreshData();
        storeView.BuySuccess(commodity, store);
        RefreshCost();
    }

    /// <summary>
    /// 刷新商店的数据
    /// </summary>
    public void RefreshData()
    {
        if (CSharpFunctionToLua.Check("StoreViewLogic", "RefreshData"))
        {
            CSharpFunctionToLua.CallLuaFunction("StoreViewLogic", "RefreshData", new object[0]);
            return;
        }

        store = NSGameData.GameData.Instance.getStoreByType(storeType);
    }

    /// <summary>
    /// 重置商店界面
    /// </summary>
    public void ResetStoreView()
    {
        if (CSharpFunctionToLua.Check("StoreViewLogic", "ResetStoreView"))
        {
            CSharpFunctionToLua.CallLuaFunction("StoreViewLogic", "ResetStoreView", new object[0]);
            return;
        }

        cancelTimer = cancelTimer.DoOnceNull();

        // After the reset, storeView stays null until the StoreView property or ShowView assigns
        // it again.
        storeView = null;
    }

    public void SetUpdateState()
    {
        if (CSharpFunctionToLua.Check("StoreViewLogic", "SetUpdateState"))
        {
            CSharpFunctionToLua.CallLuaFunction("StoreViewLogic", "SetUpdateState", new object[0]);
            return;
        }

        if (storeView != null)
        {
            store = GameData.Instance.getStoreByType(storeType);
            RefreshView();
        }
    }

    public void RefreshStoreButton()
    {
        if (CSharpFunctionToLua.Check("StoreViewLogic", "RefreshStoreButton"))
        {
            CSharpFunctionToLua.CallLuaFunction("StoreViewLogic", "RefreshStoreButton", new object[0]);
            return;
        }

        IEnumerable<StoreData> vStore = NSGameData.GameData.Instance.getStoreList();
        List<StoreData> list = vStore.ToList<StoreData>();
        // The Waken tab's red point is set separately by ActiveWakenStoreButtonRedPoint from its
        // free-draw state; every other tab shows the store's refresh flag.
        foreach (StoreData store in list)
        {
            if (store.type != eStoreType.Waken)//觉醒界面没有小红点提示，只有仙人指路才有
                storeView.SetStoreButtonActive(store.type, store.refresh);
        }
    }

    public void SetStoreType(eStoreType type)
    {
        if (CSharpFunctionToLua.Check("StoreViewLogic", "SetStoreType"))
        {
            CSharpFunctionToLua.CallLuaFunction("StoreViewLogic", "SetStoreType", new object[] { type });
            return;
        }

        // Store data is reloaded only when the type changes. Callers that need fresh data for the
        // same type, such as SetUpdateState, read GameData themselves.
        if (type != storeType)
        {
            storeType = type;
            store = NSGameData.GameData.Instance.getStoreByType(type);
        }
    }

    /// <summary>
    /// 倒计时
    /// </summary>
    /// <param name="type"></param>
    public void CountDown(eStoreType type)
    {
        if (CSharpFunctionToLua.Check("StoreViewLogic", "CountDown"))
        {
            CSharpFunctionToLua.CallLuaFunction("StoreViewLogic", "CountDown", new object[] { type });
            return;
        }

        // Remaining time in milliseconds is lastRefreshTime plus existMin minutes minus server
        // time, then cut to whole seconds and clamped at 0. Example: existMin 30, lastRefreshTime
        // 1,000,000 and server time 1,600,000 give 1,200,000 ms, so 1200 s. Non-Interval stores
        // leave m_nSecD unchanged. store must not be null, and the type argument is used only when
        // forwarding to Lua.
        if (store.existType == eStoreExistType.Interval)
        {
            long retime = store.lastRefreshTime - TimeUtil.GetServerTime() + (long)store.cfg.existMin * 60 * 1000;
            int nS = (int)(retime / 1000);
            if (nS > 0)
            {
                m_nSecD = nS;
            }
            else
            {
                m_nSecD = 0;
            }
        }


    }

    /// <summary>
    /// 显示觉醒商店界面
    /// </summary>
    private void ProcessWakenStore(eStoreType type)
    {
        // The Waken layout shows the reward preview, draw prices and tips instead of a commodity
        // list.
        storeView.BindingWakenRewardPreview(StoreHelper.instance.GetPreviewList());
        BindingDrawConsume();
        RefreshWakenCost();
        BindingTips();
        storeView.ActiveStore(type);
    }
    /// <summary>
    /// 显示其他商店界面
    /// </summary>
    private void ProcessCommonStore(eStoreType type)
    {
        // Other stores list their commodities. Blackmark and Secret also draw the countdown text
        // at once rather than waiting for the next RefreshTime tick.
        storeView.BindingStoreCommodityData(store);
        BindingTimeDesc();
        RefreshCost();

        storeView.ActiveStore(type);
    }
    /// <summary>
    /// 绑定时间描述
    /// </summary>
    private void BindingTimeDesc()
    {
        switch (storeType)
        {
            case eStoreType.Blackmark:
                GetSpecialStoreTime(store);
                break;
            case eStoreType.Secret:
                GetSpecialStoreTime(store);
                break;
        }
    }
    /// <summary>
    /// 刷新货币
    /// </summary>
    public void RefreshCost()
    {
        if (CSharpFunctionToLua.Check("StoreViewLogic", "RefreshCost"))
        {
            CSharpFunctionToLua.CallLuaFunction("StoreViewLogic", "RefreshCost", new object[0]);
            return;
        }

        // Tower, Honour and ArenaStore label the button Reset, and all other types use Refresh.
        // Both branches then set the refresh text with GetRetime, so it replaces the countdown
        // text written just before by BindingTimeDesc until the next tick.
        if (store.type == eStoreType.Tower || store.type == eStoreType.Honour || store.type == eStoreType.ArenaStore)
        {
            storeView.SetBtn_RefreshInfo("Reset");
            Debug.Log(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1261").Text);
            storeView.SetRefreshText(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("1261").Text +  GetRetime(store));
        }
        else
        {
            storeView.SetBtn_RefreshInfo("Refresh");
            storeView.SetRefreshText(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("947").Text + GetRetime(store));
        }
        storeView.SetCurrencyIcon(SpriteUtil.GetSpecialItemImage(store.cfg.showType));
        // The currency counter is hidden for Coin, Gold and Power and shown for every other
        // showType.
        bool active = store.cfg.showType != (int)eSpecialItemId.Coin && store.cfg.showType != (int)eSpecialItemId.Gold && store.cfg.showType != (int)eSpecialItemId.Power;
        storeView.SetCurrencyActive(active);
        storeView.SetCostText(RoleMgr.GetReward((eSpecialItemId)store.cfg.showType).ToString());
        return;
    }

    /// <summary>
    /// 觉醒商店比较特殊
    /// </summary>
    /// <returns></returns>
    public void RefreshWakenCost()
    {
        if (CSharpFunctionToLua.Check("StoreViewLogic", "RefreshWakenCost"))
        {
            CSharpFunctionToLua.CallLuaFunction("StoreViewLogic", "RefreshWakenCost", new object[0]);
            return;
        }

        storeView.SetWakenPieceIcon(SpriteUtil.GetSpecialItemImage((int)eSpecialItemId.WAKEN_PIECE));
        storeView.SetWakenPiece(RoleMgr.GetReward(eSpecialItemId.WAKEN_PIECE).ToString());
    }
    /// <summary>
    /// 刷新界面
    /// </summary>
    public void RefreshView()
    {
        if (CSharpFunctionToLua.Check("StoreViewLogic", "RefreshView"))
        {
            CSharpFunctionToLua.CallLuaFunction("StoreViewLogic", "RefreshView", new object[0]);
            return;
        }

        // Redraws by replaying a tab click for the current storeType, so all tab-specific binding
        // lives in OnStoreButtonClick.
        OnStoreButtonClick(storeType);
    }
    /// <summary>
    /// 绑定抽卡消耗
    /// </summary>
    void BindingDrawConsume()
    {
        // Each draw button compares the player's balance of the first currency with its own price,
        // independently of the other. Example: balance 150, single price 100 and ten price 900
        // give the first currency for one draw and the second for ten. The chosen ids go to
        // drawOneCurrency and drawTenCurrency for the click handlers.
        long drawOne = RoleMgr.GetReward((eSpecialItemId)StoreHelper.instance.FirstDrawConsumeType);
        if (drawOne >= StoreHelper.instance.FirstOneDrawConsume)
        {
            storeView.SetBuyOneConsumeIcon(SpriteUtil.GetSpecialItemImage(StoreHelper.instance.FirstDrawConsumeType));
            storeView.SetBuyOnePrice(StoreHelper.instance.FirstOneDrawConsume.ToString());
            drawOneCurrency = StoreHelper.instance.FirstDrawConsumeType;
        }
        else
        {
            storeView.SetBuyOneConsumeIcon(SpriteUtil.GetSpecialItemImage(StoreHelper.instance.SecondDrawConsumeType));
            storeView.SetBuyOnePrice(StoreHelper.instance.SecondOneDrawConsume.ToString());
            drawOneCurrency = StoreHelper.instance.SecondDrawConsumeType;
        }

        if (drawOne >= StoreHelper.instance.FirstTenDrawConsume)
        {
            storeView.SetBuyTenConsumeIcon(SpriteUtil.GetSpecialItemImage(StoreHelper.instance.FirstDrawConsumeType));
            storeView.SetBuyTenPrice(StoreHelper.instance.FirstTenDrawConsume.ToString());
            drawTenCurrency = StoreHelper.instance.FirstDrawConsumeType;
        }
        else
        {
            storeView.SetBuyTenConsumeIcon(SpriteUtil.GetSpecialItemImage(StoreHelper.instance.SecondDrawConsumeType));
            storeView.SetBuyTenPrice(StoreHelper.instance.SecondTenDrawConsume.ToString());
            drawTenCurrency = StoreHelper.instance.SecondDrawConsumeType;
        }
    }
    /// <summary>
    /// Tick counter for GetSpecialStoreTime; it is reset to 0 each time a second is removed.
    /// </summary>
    float delta = 0;
    int drawOneCurrency;
    int drawTenCurrency;
    /// <summary>
    /// 觉醒的tips
    /// </summary>
    void BindingTips()
    {
        if (store.drawTime <= 0)	//如果是每日免费的，金额改为免费
        {
            storeView.SetBtnBuyOneButtonText(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("291").Text);
            storeView.SetBuyOnePrice("0");
            storeView.SetBuyOneHotPoint(true);
        }
        else
        {
            storeView.SetBtnBuyOneButtonText(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("950").Text);
            storeView.SetBuyOneHotPoint(false);
        }
        string text = GetCurrentTipsText();
        storeView.SetCurrentTips(text);
    }
    string GetCurrentTipsText()
    {
        // Tip priority: first free lottery, then first paid lottery while no free draw is
        // available, then draws left before the guarantee, then fallback text. Example:
        // GuaranteeeTime 10 and recordGuaranteeTime 3 give leaveTime 6. A leaveTime of 0 or less
        // uses the fallback.
        bool drawOneForFree = (store.drawTime <= 0);
        if (store.isFirstFreeLottery)
        {
            return ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("951").Text;
        }
        else if (store.isFirstPayLottery && !drawOneForFree)
        {
            return ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("952").Text;
        }
        int leaveTime = StoreHelper.instance.GuaranteeeTime - store.recordGuaranteeTime - 1;
        if (leaveTime > 0)
        {
            return leaveTime + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("953").Text;
        }
        return ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("954").Text;
    }

    /// <summary>
    /// 觉醒商店是否有免费的抽卡次数
    /// </summary>
    public void ActiveWakenStoreButtonRedPoint()
    {
        if (CSharpFunctionToLua.Check("StoreViewLogic", "ActiveWakenStoreButtonRedPoint"))
        {
            CSharpFunctionToLua.CallLuaFunction("StoreViewLogic", "ActiveWakenStoreButtonRedPoint", new object[0]);
            return;
        }

        // A missing Waken store leaves its red point as it was.
        StoreData store = NSGameData.GameData.Instance.getStoreByType(eStoreType.Waken);
        if (store == null)
        {
            return;
        }
        if (store.drawTime <= 0)
        {
            storeView.SetStoreButtonActive(eStoreType.Waken, true);
        }
        else
        {
            storeView.SetStoreButtonActive(eStoreType.Waken, false);
        }
    }

    public void DrawSuccessNotify(List<Store.tagReward> rewadList)
    {
        if (CSharpFunctionToLua.Check("StoreViewLogic", "DrawSuccessNotify"))
        {
            CSharpFunctionToLua.CallLuaFunction("StoreViewLogic", "DrawSuccessNotify", new object[] { rewadList });
            return;
        }

        // SetUpdateState then reloads store data and redraws, so the draw counts and free status
        // shown afterwards come from GameData.
        ShowDrawRewardView(rewadList);
        SetUpdateState();
    }

    private void ShowDrawRewardView(List<Store.tagReward> list)
    {
        // The box effect starts now and is switched off by the callback passed to ShowRewardView.
        storeView.ProceeBoxEffect(true);
        MultiTasks.AsynUITask.Run(0.8f, ()=>//由于开箱子播放时间为0.8，  所以延迟0.8s
         {
             List<TagItemInfo> giftList = new List<TagItemInfo>();
             foreach (Store.tagReward rewards in list)
             {
                 TagItemInfo giftItemInfo = new TagItemInfo();
                 giftItemInfo.itemID = rewards.modelId;
                 giftItemInfo.itemNum = rewards.count;
                 giftList.Add(giftItemInfo);
             }

             ShowRewardLogic.ShowRewardView(CONFIG_RewardInfoCfg.RewardInfoCfg.RewardID.Store, giftList, true, string.Empty, ()=>{
                 storeView.ProceeBoxEffect(false);
             });
         });
    }

    #region 按钮事件
    private void OnStoreViewCloseClick()
    {
        // Closing also starts StoreMgr's close timer and resets this logic, which ends the refresh
        // loop and drops the view.
        UIManager.Instance.CloseView(ViewID.UIStoreView);
        StoreMgr.instance.InitStoreCloseTimer();
        ResetStoreView();
    }

    /// <summary>
    /// 抽一次奖励
    /// </summary>
    private void OnDrawOneClick()
    {
        // Only Coin draws are checked here, and only when the view reports a positive price; other
        // currencies are sent straight to the server.
        if (drawOneCurrency == (int)eSpecialItemId.Coin)
        {
            int totlePrice = storeView.GetBuyOneConsume();
            if (totlePrice > 0)
            {
                if (GameUtil.checkEnoughByType((eSpecialItemId)eSpecialItemId.Coin, totlePrice))//金币不足
                {
                    return;
                }
            }
        }
        NetMsg_Store.WakenDraw(Store.eWakenRewardDrawType.WANKEN_REWARD_DRAW_ONE, drawOneCurrency);
    }

    /// <summary>
    /// 抽十次奖励
    /// </summary>
    private void OnDrawTenClick()
    {
        // Same rule as the single draw, using the ten-draw price and currency.
        if (drawTenCurrency == (int)eSpecialItemId.Coin)
        {
            int totlePrice = storeView.GetBuyTenConsume();
            if (totlePrice > 0)
            {
                if (GameUtil.checkEnoughByType((eSpecialItemId)eSpecialItemId.Coin, totlePrice))//金币不足
                {
                    return;
                }
            }
        }
        NetMsg_Store.WakenDraw(Store.eWakenRewardDrawType.WANKEN_REWARD_DRAW_TEN, drawTenCurrency);
    }

    /// <summary>
    /// 打开兑换界面
    /// </summary>
    private void OnExchangeClick()
    {
        WakenPieceExchangeLogic.GetInstance().ShowView(eStoreType.Waken);
    }

    /// <summary>
    /// 打开觉醒奖励预览界面
    /// </summary>
    private void OnViewRewardClick()
    {
        StoreWatchLogic.GetInstance().ShowView();
    }





    /// <summary>
    /// 商店按钮的点击响应（这里由于觉醒商店样式不同暂时单拿出来）
    /// </summary>
    public void OnStoreButtonClick(eStoreType type)
    {
        if (CSharpFunctionToLua.Check("StoreViewLogic", "OnStoreButtonClick"))
        {
            CSharpFunctionToLua.CallLuaFunction("StoreViewLogic", "OnStoreButtonClick", new object[] { type });
            return;
        }

        SetStoreType(type);
        storeView.SetButtonScrollViewPosition(type);//这个放至于前面调用，因为store不能为空

        switch (type)
        {
            case eStoreType.Waken:
                ProcessWakenStore(type);
                break;
            default:
                ProcessCommonStore(type);
                break;
        }
        CountDown(type);
        ActiveWakenStoreButtonRedPoint();
        NotifyViewStore();
    }

    /// <summary>
    /// 跟服务器交互，通知商家已查收红点
    /// </summary>
    public void NotifyViewStore()
    {
        if (CSharpFunctionToLua.Check("StoreViewLogic", "NotifyViewStore"))
        {
            CSharpFunctionToLua.CallLuaFunction("StoreViewLogic", "NotifyViewStore", new object[0]);
            return;
        }

        // The server is told only when the store's refresh flag, which also drives its tab red
        // point, is set.
        if (store.refresh)
            NetMsg_Store.SendViewStoreNotify(storeType);
    }

    /// <summary>
    /// 监听刷新按钮的点击
    /// </summary>
    private void OnRefreshClick()
    {
        // Refused with a tip once refreshNum reaches the configured refreshCount.
        if (store.refreshNum >= store.cfg.refreshCount)
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("930").Text);
            return;
        }

        bool result = false;
        //获取VIP特权免费店铺刷新次数
        int freeRefreshNum = 0;
        // VIP free refreshes exist only for General, Secret and Blackmark. Any other type keeps 0
        // and always takes the paid path.
        switch (storeType)
        {
            case eStoreType.General:
                freeRefreshNum = Privilege.PrivilegeDataMgr.GetIntVal(Privilege.StorePrivilegeNames.generalStoreFreeRefreshNum, out result);
                break;
            case eStoreType.Secret:
                freeRefreshNum = Privilege.PrivilegeDataMgr.GetIntVal(Privilege.StorePrivilegeNames.secretStoreFreeRefreshNum, out result);
                break;
            case eStoreType.Blackmark:
                freeRefreshNum = Privilege.PrivilegeDataMgr.GetIntVal(Privilege.StorePrivilegeNames.pvpStoreFreeRefreshNum, out result);
                break;
        }

        //店铺VIP免费刷新次数
        store = GameData.Instance.getStoreByType(storeType);
        if (store.freeRefreshNum < freeRefreshNum)
        {
            NetMsg_Store.SendRefreshStore(storeType);
            return;
        }

        //计算花费
        int count = int.Parse(store.cfg.refreshCost.Split('_')[store.refreshNum]);
        SpecialItemCfg cfg = (SpecialItemCfg)ItemCfgHelper.instance.GetConfig(store.cfg.costType);
        UIMsgBox.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("931").Text + count + cfg.name + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("932").Text, null,
            eMsgBoxType.MB_YESNO, RefreshStore);
    }
    #endregion
}
