/*
 * Drives the newcomer activity window through one shared instance. Show opens FrshActView and
 * wires its callbacks, and a self-rescheduling one-second task counts down to the activity end
 * time. Fields hold the current tab and activity type, the loaded item list, and whether the
 * final-reward panel replaces the list. A large-tab change loads that tab's items and picks its
 * first activity type, while a small toggle filters and sorts those items. Red-point updates are
 * cached per tab as sorted toggle indices and pushed to the view.
 */
using GameFramework;
using System;
using System.Collections.Generic;
using UnityEngine;

public class FrshActLoigc
{
    static FrshActLoigc logic = new FrshActLoigc();
    public static FrshActLoigc Instance()
    {
        return logic;
    }

    public static void Show()
    {
        // Tab and type are reset to none, so the first toggle after opening never matches a stale
        // selection and always loads.
        logic.actType = eActivityType.none;
        logic.tabType = EFrshActTabType.none;
        // ActiveEvent is handed to the view as its callback and is also invoked here directly with
        // the returned view.
        logic.view = FrshActView.ShowView(logic.ActiveEvent);
        logic.ActiveEvent(logic.view);
    }

    eActivityType actType = eActivityType.none;
    EFrshActTabType tabType = EFrshActTabType.none;
    FrshActView view;
    /// <summary>
    /// 活动内容列表
    /// </summary>
    List<FrshActItem> actList;
    /// <summary>
    /// 活动是否开启
    /// </summary>
    SortedList<EFrshActTabType, FrshActDataMgr.OpenInfo> actsOpens;
    /// <summary>
    /// When set, the next small-toggle change rebuilds the list even if the activity type is
    /// unchanged. UpdateList sets it and littleToggleOnChange clears it.
    /// </summary>
    bool sameChange;
    /// <summary>
    /// Maps each tab type to the sorted positions of its small toggles that carry a red point. It
    /// is rebuilt by SetRedPointState.
    /// </summary>
    Dictionary<int,List<int>> mRedPointCache = new Dictionary<int, List<int>>();
    private void ActiveEvent(View activeView)
    {
        reward = FrshActDataMgr.frshActFinalReward;
        view = activeView as FrshActView;
        actsOpens = FrshActDataMgr.GetActsIsOpen();
        view.SetActsIsOpen(actsOpens);
        view.largeToggleOnChange = largeToggleOnChange;
        // The difference is scaled by 0.001, treating both times as milliseconds. For example,
        // 90,061,000 gives 90061 seconds, which displays as 1 day 01:01:01.
        int seconds = (int)((FrshActDataMgr.actEndTime - TimeUtil.GetServerTime()) * 0.001);
        tick = new TimeSpan(0, 0, seconds);
        SetTickTxt();
        // UpdateTick schedules itself again each second, and each newer handle overwrites the old
        // one in cancelTimer.
        cancelTimer = MultiTasks.AsynUITask.Run(1, UpdateTick);
        view.finalBtnOnClick = () => { BtnFinalRewardClick(); };
        view.SetBtnAchieveClick(BtnAchieveClick);
        view.SetBtnIntroduceClick(BtnIntroduceClick);
        // Opening starts on the Level tab. Because tabType was reset to none, this loads that
        // tab's list unless the tab is closed.
        largeToggleOnChange(EFrshActTabType.Level);
        view.OnShow = UpdateList;
        InterLayer.RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.HOME_WINDOW_OPEN_GIGT, logic.view, SetRedPointState);
    }
    
    private void BtnFinalRewardClick()
    {
        // The panel is switched to final reward first, then filled from the reward captured in
        // ActiveEvent.
        ChangeFinalReward(true);
        view.SetProgressBarValue(reward.progressValue);
        view.BindCurrentFinalReward(reward.curCanRewardList);
        view.SetProgressNum(reward.achieveProgress, reward.canReceive, reward.curCanRewardList);
        view.BindModel(NSGameData.GameData.Instance.FresherActivityHolder.FrshActModelId);
        view.BindLight(reward);
    }

    private void BtnIntroduceClick()
    {
        FrshActFinalRewardLogic.GetInstance().Show();
    }

    private void BtnAchieveClick()
    {
        if (!reward.canReceive)
        {
            UIMsgTips.Show(ChineseCfgHelper.instance.GetString("FrshFinalRewardTips"));
            return;
        }
        NetMsg_FresherActivity.SendReceive(reward.cfgId);
    }
    /// <summary>
    /// The guard on blnShowFinalReward means a repeated call with the same value changes nothing.
    /// Entering the panel sets tabType to none and actType to A_Final, so the next tab or small
    /// toggle differs from the stored selection and reloads its list.
    /// </summary>
    void ChangeFinalReward(bool value)
    {
        if (value && !blnShowFinalReward)
        {
            actType = eActivityType.A_Final;
			tabType = EFrshActTabType.none;
            view.SetFrshScrollViewActive(false);
            view.SetFinalRewardActive(true);
            blnShowFinalReward = true;
            view.HideSmallButton();
        }
        if (!value && blnShowFinalReward)
        {
            view.SetFrshScrollViewActive(true);
            view.SetFinalRewardActive(false);
            blnShowFinalReward = false;
        }
    }
    Action cancelTimer;
    TimeSpan tick;
    void UpdateTick()
    {
        SetTickTxt();
        cancelTimer = MultiTasks.AsynUITask.Run(1, UpdateTick);
    }

    void SetTickTxt()
    {
        // Once the count goes below zero, the expiry text is shown in red and the timer handle is
        // passed through DoOnceNull.
        if (tick.TotalSeconds< 0)
        {
            view.SetTickTxt(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("450").Text);
            view.SetTickTxtColor(Color.red);
            cancelTimer=cancelTimer.DoOnceNull();
            return;
        }
        view.SetTickTxt(((int)tick.TotalDays) + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("183").Text
                + tick.Hours.ToString("00") + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("184").Text
                + tick.Minutes.ToString("00") + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("185").Text
                + tick.Seconds.ToString("00") + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("186").Text);
        // Decrementing after display means the first call shows the full remaining time. At zero,
        // 0 seconds is shown, then tick drops to minus one second, so the next call shows the
        // expiry text.
        tick = tick.Subtract(new TimeSpan(0, 0, 1));
    }

    /// <summary>
    /// 最终奖励的活动事件
    /// </summary>
    FrshActDataMgr.FrshActFinalReward reward;
    
    /// <summary>
    /// 最终奖励是否已经显示出来
    /// </summary>
    bool blnShowFinalReward;

    private void largeToggleOnChange(EFrshActTabType obj)
    {
        // The SortedList indexer throws if the tab has no entry in actsOpens.
        var temp = actsOpens[obj];
        if (!temp.isOpen)
        {
            UIMsgTips.Show(temp.noOpenStr);
            return;
        }
        SortedList<eActivityType, string> showList = FrshActDataMgr.GetActivityTypeByTab(obj);
        // Small toggles are refreshed and the final panel is closed even when the same tab is
        // clicked again; only the list reload is skipped.
        view.RefreshLittleToggle(showList, littleToggleOnChange, actType);

        ChangeFinalReward(false);
        if (tabType == obj) return;
        tabType = obj;
        // Keys[0] is the tab's lowest activity type, since SortedList keeps its keys in order. An
        // empty list would throw here.
        largeToggleOnChange(tabType, showList.Keys[0]);
        view.RefreshRedPoint(tabType, mRedPointCache);
        view.SetButtonLabelColor(tabType);
    }
    void largeToggleOnChange(EFrshActTabType obj, eActivityType type)
    {
        // Items are loaded for the stored tabType rather than the parameter; every caller passes
        // tabType, so the two agree.
        actList = FrshActDataMgr.GetActList(tabType);
        littleToggleOnChange(type);
    }
    static public void UpdateList()
    {
        if (logic.view)
        {
            logic.sameChange = true;
            logic.largeToggleOnChange(logic.tabType, logic.actType);
        }
    }
    public void RefreshView()
    {
        // On the final panel, only the reward progress is refetched and rebound; otherwise the
        // current list is rebuilt.
        if (blnShowFinalReward)
        {
            reward = FrshActDataMgr.frshActFinalReward;
            view.SetProgressBarValue(reward.progressValue);
            view.BindCurrentFinalReward(reward.curCanRewardList);
            view.SetProgressNum(reward.achieveProgress, reward.canReceive, reward.curCanRewardList);
        }
        else
        {
            UpdateList();
        }
    }
    void littleToggleOnChange(eActivityType type)
    {
        ChangeFinalReward(false);
        view.SetSmallButtonLabelColor(type);
        if (actType == type && !sameChange)
            return;
        sameChange = false;
        actType = type;
        if (list != null)
            list.Clear();
        // The shown items are filtered from actList by comparing the activity types as integers.
        list = actList.FindAll(s => (int)s.Cfg.activityType == (int)actType);
        // Order is unreceived items first, then any state other than received, then received
        // items, each group in ascending CfgId. Example: received id 1, unreceived id 5 and
        // another state id 3 sort as 5, 3, 1.
        list.Sort((x, y) =>
        {
            //优先排序根据领取状态
            if (x.state != FrshActItem.State.unreceive && y.state == FrshActItem.State.unreceive)
            {
                return 1;
            }
            if (x.state == FrshActItem.State.unreceive && y.state != FrshActItem.State.unreceive)
            {
                return -1;
            }
            if (x.state != FrshActItem.State.received && y.state != FrshActItem.State.received)
            {
                return x.CfgId.CompareTo(y.CfgId);
            }

            //根据配置id排序
            if(x.state!=FrshActItem.State.received)
            {
                return -1;
            }
            if (y.state != FrshActItem.State.received)
            {
                return 1;
            }
            return x.CfgId.CompareTo(y.CfgId);
        });
        view.RefreshList(list);
    }
    public List<FrshActItem> list;
    public void CancelTimer()
    {
        // Lets callers outside the class end the countdown with the same DoOnceNull call used on
        // expiry.
        cancelTimer = cancelTimer.DoOnceNull();
    }

    private void SetRedPointState(InterLayer.RedPointNode node)
    {
        // The cache is cleared first, so when the node is hidden the view is refreshed with an
        // empty cache.
        mRedPointCache.Clear();
        if (node.IsShow("default"))
        {
            List<int> tabList = null;
            foreach (string str in node.GetNodeIdList())
            {
                FrshActCfg cfg = ICfgHelper<FrshActCfgHelper, FrshActCfg>.instance.GetCfg(str);
                if (cfg == null)
                    continue;

                if (!mRedPointCache.ContainsKey(cfg.tabType))
                    mRedPointCache[cfg.tabType] = new List<int>();

                tabList = ICfgHelper<FrshActCfgHelper, FrshActCfg>.instance.GetActivityListWithType(cfg.tabType);
                // This is the activity type's position in its tab's list; a type missing from that
                // list gives -1, which is stored like any other index. Duplicates are skipped, so
                // several configs of one type add only one entry.
                int tabIndex = tabList.IndexOf(cfg.activityType);
                if (mRedPointCache[cfg.tabType].Contains(tabIndex))
                    continue;

                mRedPointCache[cfg.tabType].Add(tabIndex);
            }

            // Each tab's indices are sorted ascending; for example, entries found as 2, 0, 2 end
            // up as 0, 2.
            foreach (List<int> indexArray in mRedPointCache.Values)
            {
                indexArray.Sort((x, y) =>
                {
                    if (x < y)
                        return -1;
                    if (x > y)
                        return 1;
                    return 0;
                });
            }
        }
        // The view may already be gone when the red-point event fires, so it is checked before
        // refreshing.
        if (view)
        {
            view.RefreshRedPoint(tabType, mRedPointCache);
        }
    }
}
