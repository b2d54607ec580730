/*
 * Controls the awaken piece exchange window as a singleton from SingletonPool. It pages the
 * store's commodities eight at a time, shows the piece count and icon, and counts down to the next
 * scheduled refresh, asking the server to refresh when the countdown ends. Most public methods
 * first check for a Lua override of the same name; if there is one, they call it and skip the C#
 * body. ShowView records the store type, opens the view, wires the paging buttons and runs
 * RefreshView. The countdown in m_secd is then decremented by RefreshTime, which reschedules
 * itself through AsynUITask and keeps its cancel action in cancelTimer until OnViewClose.
 */
using System.Collections.Generic;
using System;
using GameFramework;
using MultiTasks;
using UnityEngine;

public class WakenPieceExchangeLogic
{
    WakenPieceExchangeView view;
    int each_page_num = 8;
    eStoreType type;
    StoreData store;
    /// <summary>
    /// Zero-based page index, kept in the range 0 to total_page - 1 once any page exists.
    /// </summary>
    int current_page;
    int total_page;
    List<CommodityData> list = new List<CommodityData>();
    /// <summary>
    /// Seconds left until the next refresh. GetRefreshTime sets it, and each timer tick lowers it
    /// by one.
    /// </summary>
    private long m_secd;
    Action cancelTimer;

    public static WakenPieceExchangeLogic GetInstance()
    {
        return SingletonPool.Get<WakenPieceExchangeLogic>();
    }

    public WakenPieceExchangeView ShowView(eStoreType type)
    {
        if (CSharpFunctionToLua.Check("WakenPieceExchangeLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("WakenPieceExchangeLogic", "ShowView", new object[] { type });
            // When Lua handles the call no view is opened here, so callers get null.
            return null;
        }
        this.type = type;
        this.store = NSGameData.GameData.Instance.getStoreByType(type);
        view = WakenPieceExchangeView.Show();
        view.OnBtnRightClick(OnBtnRightClick);
        view.OnBtnLeftClick(OnBtnLeftClick);
        RefreshView();     
        return view;
    }

    public void SetUpdateState()
    {
        if (CSharpFunctionToLua.Check("WakenPieceExchangeLogic", "SetUpdateState"))
        {
            CSharpFunctionToLua.CallLuaFunction("WakenPieceExchangeLogic", "SetUpdateState", new object[0]);
            return;
        }
        // Store data is only re-read when the window is open, so updates while it is closed are
        // dropped.
        if (view != null)
        {
            store = NSGameData.GameData.Instance.getStoreByType(type);
            RefreshView();
        }
    }

    /// <summary>
    /// RefreshData must run before RefreshTime starts the countdown, and GetRefreshTime must run in
    /// between so the timer begins from a fresh m_secd.
    /// </summary>
    void RefreshView()
    {
        RefreshCost();
        RefreshData();
        GetRefreshTime();
        RefreshTime();
    }

    public void OnViewClose()
    {
        if (CSharpFunctionToLua.Check("WakenPieceExchangeLogic", "OnViewClose"))
        {
            CSharpFunctionToLua.CallLuaFunction("WakenPieceExchangeLogic", "OnViewClose", new object[0]);
            return;
        }
        // view is cleared before the timer is cancelled; GetResfreshText checks view for null, so
        // any tick that still arrives does not touch a closed window.
        view = null;
        cancelTimer = cancelTimer.DoOnceNull();
    }

    public void RefreshData()
    {
        if (CSharpFunctionToLua.Check("WakenPieceExchangeLogic", "RefreshData"))
        {
            CSharpFunctionToLua.CallLuaFunction("WakenPieceExchangeLogic", "RefreshData", new object[0]);
            return;
        }
        store = NSGameData.GameData.Instance.getStoreByType(type);
        list = store.commodity;
        // Ceiling division: 17 commodities at 8 per page gives 2 + 1 = 3 pages, and 16 gives
        // exactly 2.
        total_page = list.Count / each_page_num + (list.Count % each_page_num == 0 ? 0 : 1);
        current_page = 0;

        // view must be set here, since RefreshData dereferences it without a null check.
        view.BindingViewData(GetCommodityList());
    }

    /// <summary>
    /// Returns up to eight entries starting at current_page * 8, stopping at the end of the list
    /// and skipping null entries, so a page can hold fewer than eight items.
    /// </summary>
    List<CommodityData> GetCommodityList()
    {
        List<CommodityData> temp = store.commodity;

        List<CommodityData> tempList = new List<CommodityData>();
        int min = each_page_num * current_page;
        for (int i = min; i < min + each_page_num; i++)
        {
            if (i >= temp.Count)
            {
                break;
            }
            CommodityData data = temp[i];
            if (data != null)
            {
                tempList.Add(data);
            }
        }
        return tempList;
    }

    void RefreshCost()
    {
        view.SetWakenIcon(SpriteUtil.GetSpecialItemImage((int)eSpecialItemId.WAKEN_PIECE));
        view.SetWakenPiece(RoleMgr.GetReward(eSpecialItemId.WAKEN_PIECE).ToString());
        StoreViewLogic.GetInstance().RefreshWakenCost();
    }

    /// <summary>
    /// Finds the nearest future refresh among the comma-separated day numbers in refreshDay at the
    /// "hour:minute" time in autoRetime, and stores the seconds until then in m_secd. For example,
    /// with weekday 3 and refreshDay "1,5", day 1 gives offset -2 and moves to 5 days ahead, while
    /// day 5 gives offset 2. The minimum picks the refresh 2 days ahead.
    /// </summary>
    void GetRefreshTime()
    {
        int weekday = int.Parse(TimeUtil.GetDayOfWeek());
        string refreshWeek = store.cfg.refreshDay;
        string refreshTime = store.cfg.autoRetime;
        string[] temp = refreshTime.Split(':');
        int refreshHour = int.Parse(temp[0]);
        int refreshMin = int.Parse(temp[1]);
        DateTime nowTime = TimeUtil.GetServerDate();
        var week = refreshWeek.Split(',');
        long refreshTicks = long.MaxValue;
        DateTime refresh = new DateTime(nowTime.Year, nowTime.Month, nowTime.Day, refreshHour, refreshMin, 0);
        foreach (var d in week)
        {
            var dd = int.Parse(d);
            int dayOffset = dd - weekday;
            DateTime dtRefresh;
            if (dayOffset >= 0)
            {
                dtRefresh = refresh.AddDays(dayOffset);
                TimeSpan dtNowSpan = dtRefresh - TimeUtil.serverStartTime;

                // The span from serverStartTime is shifted back by eight hours before it is
                // compared in milliseconds with TimeUtil.GetServerTime(), so both values are
                // measured on the same scale.
                dtNowSpan -= TimeSpan.FromHours(8);

                // A refresh later today that has already passed moves to the same weekday next
                // week.
                if (dtNowSpan.TotalMilliseconds < TimeUtil.GetServerTime())
                    dtRefresh = refresh.AddDays((dayOffset) + 7);
            }
            else
            {
                dtRefresh = refresh.AddDays((dayOffset) + 7);
            }
            TimeSpan dtRefreshSpan = dtRefresh - TimeUtil.serverStartTime;

            dtRefreshSpan -= TimeSpan.FromHours(8);

            // Keeps the smallest candidate still in the future; if no candidate qualifies,
            // refreshTicks stays at long.MaxValue.
            if (refreshTicks > dtRefreshSpan.TotalMilliseconds && dtRefreshSpan.TotalMilliseconds > TimeUtil.GetServerTime())
                refreshTicks = (long)dtRefreshSpan.TotalMilliseconds;
        }
        m_secd = (refreshTicks - TimeUtil.GetServerTime()) / 1000;
    }

    public void RefreshTime()
    {    
        if (CSharpFunctionToLua.Check("WakenPieceExchangeLogic", "RefreshTime"))
        {
            CSharpFunctionToLua.CallLuaFunction("WakenPieceExchangeLogic", "RefreshTime", new object[0]);
            return;
        }
        GetResfreshText();
        cancelTimer.DoOnceNull();
        // Each tick reschedules the next one, and the previous task is cancelled first so that
        // only one chain keeps running.
        cancelTimer = AsynUITask.Run(1, RefreshTime);
    }

    public void GetResfreshText()
    {
        if (CSharpFunctionToLua.Check("WakenPieceExchangeLogic", "GetResfreshText"))
        {
            CSharpFunctionToLua.CallLuaFunction("WakenPieceExchangeLogic", "GetResfreshText", new object[0]);
            return;
        }
        // Each call counts as one elapsed second. After the value reaches zero, the text stops
        // updating, but the timer keeps ticking.
        if (m_secd > 0)
        {
            m_secd--;
            // The text shows days and then unpadded hours, minutes and seconds between configured
            // strings. For example, 3725 seconds shows 0 days and "1:2:5".
            TimeSpan ts = new TimeSpan(0, 0, (int)m_secd);
            string info = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("955").Text + 
                ts.Days + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("183").Text + 
                ts.Hours + ":" + ts.Minutes + ":" + ts.Seconds +
                ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("956").Text;
            if (view != null)
            {
                view.SetRefreshTime(info);
            }
            if (m_secd == 0)
            {
                // The refresh request is sent once, on the tick that takes the count to zero, and
                // always for the Waken store type, whatever type was passed to ShowView.
                NetMsg_Store.RefreshExchangeItem(eStoreType.Waken);
            }
        }
    }

    /// <summary>
    /// Paging wraps around: with 3 pages, moving right from page 2 returns to page 0. With one page
    /// or none, the click does nothing.
    /// </summary>
    void OnBtnRightClick()
    {
        if (total_page <= 1)
        {
            return;
        }
        current_page++;
        if (current_page >= total_page)
        {
            current_page = 0;
        }
        view.BindingViewData(GetCommodityList());
    }

    /// <summary>
    /// Moving left from page 0 wraps to the last page, so with 3 pages it lands on page 2.
    /// </summary>
    void OnBtnLeftClick()
    {
        if (total_page <= 1)
        {
            return;
        }
        current_page--;
        if (current_page < 0)
        {
            current_page = total_page - 1;
        }
        view.BindingViewData(GetCommodityList());
    }

    public void OnFragmentItemClick(PartFragmentItem item)
    {
        if (CSharpFunctionToLua.Check("WakenPieceExchangeLogic", "OnFragmentItemClick"))
        {
            CSharpFunctionToLua.CallLuaFunction("WakenPieceExchangeLogic", "OnFragmentItemClick", new object[] { item });
            return;
        }
        // Hands the clicked item's commodity to the fragment purchase window.
        FragmentBuyLogic.GetInstance().ShowView(item.commodity);
    }
}
