/*
 * Shows the online-gift popup: the countdown or claim text, the accumulated time, the current and
 * next tier's rewards, and the claim button caption. UpdateView re-reads the time-count item and
 * closes the view if every tier is taken. Otherwise it returns pooled icons and rebuilds all of
 * these. While the view is shown, the timer's UpdateTime event refreshes only the countdown
 * labels, and CDEnd triggers a full UpdateView. Element references are bound in
 * OnBindViewElements, and click handlers are supplied from outside through OnBtnCloseClick,
 * OnBtnGainClick and TopPanelClick.
 */
using GameFramework;
using UnityEngine;
using UIEventSystem;
using System;

public class ActivityOnlineGiftView : UIBaseView
{
    UIButton         btnClose;      //关闭按钮
    UITable          currentGiftTabel;  //当前次礼包奖励列表
    UITable          nextGiftTabel;  //下次礼包奖励列表
    UIButton         btnReceive;   //领取按钮
    UILabel          btnReceiveLabel;  //领取按钮文字label
    UILabel          CDLabel;     //领取倒计时label
    UILabel          accumulativeTimeLabel;    //累计时间
    GameObject       nextRewardLast;    //没有下一波奖励
    GameObject       topGO;
    UILabel            labelAccuHour;
    TimeSpan         tick;
    Action           cancelAction;
    ActivityTimeCountTypeItem baseItem;

    /// <summary>
    /// Registers initViewFuncP to run when the view activates and also runs it at once if the
    /// manager already holds the view, so it may run twice for one call; returns null when no view
    /// is held yet.
    /// </summary>
    public static ActivityOnlineGiftView Show(Action<ActivityOnlineGiftView> initViewFuncP)
    {
        UIActiveEvent tstEvent = delegate(View activeView)
            {
                if (activeView)
                {
                    initViewFuncP(activeView as ActivityOnlineGiftView);
                }
            };
        UIManager.Instance.ShowView<ActivityOnlineGiftView>(ViewID.UI_OnlineGift, tstEvent);

        ActivityOnlineGiftView view = uiManager.GetView(ViewID.UI_OnlineGift) as ActivityOnlineGiftView;
        if (view)
        {
            initViewFuncP(view);
        }
        return view;
    }

    protected override void OnShowView()
    {
        base.OnShowView();
        // The first draw happens before the event registrations, so it does not wait for a timer
        // tick.
        UpdateView();
        cancelAction += UIEventMgr.Register(ActivityOnlineGiftEvent.UpdateTime.ToString(), (a, b) =>
            {
                UpdateCD();
            });
        cancelAction += UIEventMgr.Register(ActivityOnlineGiftEvent.CDEnd.ToString(), (a, b) =>
        {
            UpdateView();
        });
    }

    protected override void OnHideView(Action callbackAction = null)
    {
        base.OnHideView(callbackAction);
        // Icons go back to the pool on hide, so the next show starts from empty tables.
        PartItemToPool();
        cancelAction = cancelAction.DoOnceNull();
    }

    public void UpdateView()
    {
        baseItem = ActivityTimeCountTypeItemHolder.Instance.GetTimeCountItem();
        if (baseItem.IsAllTaken())
        {
            uiManager.CloseView(ID);
        }
        else
        {
            // The tables are emptied first; without this, each UpdateView would add a second set
            // of reward icons next to the old ones.
            PartItemToPool();
            UpdateCD();
            UpdateCurrentGift();
            UpdateNextGift();
            UpdateBtnGainStatus();

            OtherInfo();
        }
    }

    void OtherInfo()
    {
        baseItem = ActivityTimeCountTypeItemHolder.Instance.GetTimeCountItem();
        ActivityTimeCountTypeSubCfg cfg = baseItem.GetCurrentSubItem().Cfg;
        // Integer division by 3600 drops the remainder, so a PushTimeDec of 5400 shows as 1.
        labelAccuHour.text = (cfg.PushTimeDec / 3600).ToString();
    }

    void UpdateCD()
    {
        baseItem = ActivityTimeCountTypeItemHolder.Instance.GetTimeCountItem();
        string currentStr = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("323").Text;
        // When a reward is claimable only CDLabel changes, and the accumulated-time label keeps
        // its last value.
        if (baseItem.CanTake())
        {
            CDLabel.text = currentStr;
        }
        else
        {
            int left = ActivityOnlineGiftTimer.Instance.CountDownLeft;
            tick = new TimeSpan(0, 0, left);
            // Text entry "324" is used as the format string, with hours, minutes and seconds as
            // arguments 0, 1 and 2.
            string restChangeStr = string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("324").Text,
                tick.Hours, tick.Minutes, tick.Seconds);
            CDLabel.text = restChangeStr;
            int accumulative = ActivityOnlineGiftTimer.Instance.CountDownAccumulative;
            tick = new TimeSpan(0, 0, accumulative);
            restChangeStr = string.Format("{0:D2}:{1:D2}:{2:D2}", tick.Hours, tick.Minutes, tick.Seconds);
            accumulativeTimeLabel.text = restChangeStr;
        }
    }

    void UpdateCurrentGift()
    {
        // Returns without adding icons when no untaken tier remains.
        if (baseItem.GetCurrentSubItem() == null) return;
        string currentGiftId = baseItem.GetCurrentSubItem().Cfg.GiftId;
        var comGiftCfg = ICfgHelper<ComGiftCfgHelper, ComGiftCfg>.instance.GetCfg(currentGiftId);
        for (int i = 0; i < comGiftCfg.GiftList.Count; i++)
        {
            GiftCount giftCount = comGiftCfg.GiftList[i];
            PartItemIcon itemGo = PartItemIcon.GetItemIcon(currentGiftTabel.transform);
            itemGo.bPressShowTip = true;
            // The gift id is held as a string and parsed with int.Parse, which throws
            // FormatException for non-numeric text.
            itemGo.SetData(int.Parse(giftCount.GiftId), giftCount.Count);
        }
        currentGiftTabel.Reposition();
    }
    void UpdateNextGift()
    {
        // When there is no second untaken tier, the next-reward table is hidden and the Last
        // placeholder object is shown.
        if (baseItem.GetNextSubItem() == null)
        {
            nextGiftTabel.gameObject.SetActive(false);
            nextRewardLast.gameObject.SetActive(true);
        }
        else
        {
            string nextGiftId = baseItem.GetNextSubItem().Cfg.GiftId;
            var comGiftCfg = ICfgHelper<ComGiftCfgHelper, ComGiftCfg>.instance.GetCfg(nextGiftId);
            for (int i = 0; i < comGiftCfg.GiftList.Count; i++)
            {
                GiftCount giftCount = comGiftCfg.GiftList[i];
                PartItemIcon itemGo = PartItemIcon.GetItemIcon(nextGiftTabel.transform);
                itemGo.bPressShowTip = true;
                itemGo.SetData(int.Parse(giftCount.GiftId), giftCount.Count);
            }
            nextGiftTabel.Reposition();
        }
    }

    void UpdateBtnGainStatus()
    {
        // The caption uses text entry "133" while waiting and "256" once the reward is claimable.
        if (!baseItem.CanTake())
        {
            btnReceiveLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("133").Text;
        }
        else
        {
            btnReceiveLabel.text = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("256").Text;
        }
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        SetPopupViewProperty();
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();

        currentGiftTabel = gameObject.FindCom("offset/Reward/Table").GetComponent<UITable>();
        nextGiftTabel = gameObject.FindCom("offset/NextReward/Table").GetComponent<UITable>();
        btnReceive = gameObject.FindCom("offset/Btn_Receive").GetComponent<UIButton>();
        btnReceiveLabel = gameObject.FindCom("offset/Btn_Receive/Label").GetComponent<UILabel>();
        CDLabel = gameObject.FindCom("offset/Time").GetComponent<UILabel>();
        CDLabel.gameObject.AddComponent<ActivityTimeCD>();
        nextRewardLast = gameObject.FindCom("offset/NextReward/Last");
        btnClose = gameObject.FindCom("offset/CloseBtn").GetComponent<UIButton>();
        accumulativeTimeLabel = gameObject.FindCom("offset/Accrued/Value").GetComponent<UILabel>();
        topGO = gameObject.FindCom("offset/TopBoxCollider");
        labelAccuHour = gameObject.FindCom("offset/AccruedTime").GetComponent<UILabel>();
    }

    public void OnBtnCloseClick(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(btnClose, callback, true);
    }

    public void OnBtnGainClick(EventDelegate.Callback callback)
    {
        UIUtility.SetButtonEventDelegate(btnReceive, callback, true);
    }

    /// <summary>
    /// Assigning onClick replaces any earlier handler, so a repeated init does not stack click
    /// handlers.
    /// </summary>
    public void TopPanelClick(Action<UnityEngine.GameObject> anAction)
    {
        UIEventListener.Get(topGO).onClick = anAction;
    }

    /// <summary>
    /// 回收
    /// </summary>
    void PartItemToPool()
    {
        GameUtil.DeleteAllChildrenToCommonPool(currentGiftTabel.transform);
        GameUtil.DeleteAllChildrenToCommonPool(nextGiftTabel.transform);
    }
}
