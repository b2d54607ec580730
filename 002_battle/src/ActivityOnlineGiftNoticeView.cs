/*
 * Shows a popup notice for a timed online gift and keeps its accumulated-time label current. A
 * caller opens it with ShowViewPopUp or ShowViewDirect and passes an activeEvent that gets the
 * view. That callback should call SetCfg before UpdateView, because UpdateView reads the config
 * through GetCfg, and it can call SetCloseBtnDelegate to wire the close button. UpdateView fills
 * up to two gift slots and the time label, then calls UpdateCD. While the view is shown, each
 * UpdateTime event from UIEventMgr calls UpdateCD again.
 */
using UnityEngine;
using GameFramework;
using System;
using UIEventSystem;

public class ActivityOnlineGiftNoticeView : UIBaseView
{
    UITexture tex;
    UILabel labelCD;
    UILabel labelTime;
    UIGrid grid;
    UIButton btnClose;
    GameObject gift1;
    GameObject gift2;
    UILabel accumulativeTimeLabel;

    Func<ActivityTimeCountTypeSubCfg> GetCfg;

    Action OnCloseView;
    Action cancelAction;

    private ActivityTimeCountTypeItem baseItem;
    private TimeSpan tick;

    public static void ShowViewPopUp(UIActiveEvent activeEvent)
    {
        // The popup list runs activeEvent itself when it shows the view; only a notice already
        // showing, which the list does not show again, is set up here.
        bool showing = uiManager.IsOnShowing(ViewID.UI_OnlineGiftNotice);
        // IsOnShowing is read before this call so that it reflects whether the notice was up
        // before it was queued again.
        ActivityOnlineGiftNoticeView view = uiManager.CreateViewToPopupList<ActivityOnlineGiftNoticeView>(ViewID.UI_OnlineGiftNotice, null, activeEvent);
        if (showing)
        {
            activeEvent.Invoke(view);
        }
    }

    public static void ShowViewDirect(UIActiveEvent activeEvent)
    {
        uiManager.ShowView<ActivityOnlineGiftNoticeView>(ViewID.UI_OnlineGiftNotice, null, activeEvent);
        var view = uiManager.GetView(ViewID.UI_OnlineGiftNotice) as ActivityOnlineGiftNoticeView;

        // The Unity object test skips the callback when GetView returned nothing or a view of
        // another type.
        if (view)
        {
            activeEvent.Invoke(view);
        }
    }

    public void UpdateView()
    {
        var data = GetCfg();

        SetReward(data);

        // The value is shown as the quotient of the division: a PushTimeDec of 7200 displays "2".
        labelTime.text = (data.PushTimeDec / 3600).ToString();

        UpdateCD();
    }

    void SetReward(ActivityTimeCountTypeSubCfg cfg)
    {
        // A missing gift config is logged with the id, and the method returns without touching
        // either gift slot.
        var giftCfg = ComGiftCfgHelper.instance.GetCfg(cfg.PushGiftId);

        if (null == giftCfg)
        {
            GameDebug.LogError(CodeChineseHelper.instance.GetCfg("326").Text, cfg.PushGiftId);
            return;
        }

        // Only the first two gifts fill slots; any further entries are ignored, and a list with
        // one gift leaves gift2 as it was.
        for (int i = 0; i < giftCfg.GiftList.Count; i++)
        {
            GiftCount gift = giftCfg.GiftList[i];
            switch (i)
            {
                case 0:
                    CommonTipsLogic.ShowCommonTipsView(gift1, gift.GiftId, true);
                    break;

                case 1:
                    CommonTipsLogic.ShowCommonTipsView(gift2, gift.GiftId, true);
                    break;
            }
        }
    }

    protected override void InitViewProperty()
    {
        base.InitViewProperty();
        this.SetPopupViewProperty();
        this.LevelPriority = GameUtil.GetViewLevelPriority(ViewID.UI_OnlineGiftNotice);
    }

    protected override void OnBindViewElements()
    {
        base.OnBindViewElements();
        tex = gameObject.FindCom("offset/Bg").GetComponent<UITexture>();
        labelCD = gameObject.FindCom("offset/CountDown").GetComponent<UILabel>();
        labelTime = gameObject.FindCom("offset/Time").GetComponent<UILabel>();
        grid = gameObject.FindCom("offset/grid").GetComponent<UIGrid>();
        btnClose = gameObject.FindCom("offset/BtnClose").GetComponent<UIButton>();
        gift1 = gameObject.FindCom("offset/Giftone");
        gift2 = gameObject.FindCom("offset/Gifttwo");
        accumulativeTimeLabel = gameObject.FindCom("offset/Accrued").GetComponent<UILabel>();
    }

    protected override void OnHideView(Action callbackAction)
    {
        base.OnHideView(callbackAction);
        GameUtil.DeleteAllChildrenToCommonPool(grid.transform);
        // OnShowView adds the value Register returns to cancelAction each time the view is shown;
        // hiding passes that chain to DoOnceNull and keeps the result, so each show is paired with
        // one hide.
        cancelAction = cancelAction.DoOnceNull();
    }

    protected override void OnShowView()
    {
        base.OnShowView();
        cancelAction += UIEventMgr.Register(ActivityOnlineGiftEvent.UpdateTime.ToString(), (a, b) =>
        {
            UpdateCD();
        });
    }

    void UpdateCD()
    {
        baseItem = ActivityTimeCountTypeItemHolder.Instance.GetTimeCountItem();

        var times = ActivityOnlineGiftTimer.Instance.CountDownAccumulative;

        // CountDownAccumulative is taken as seconds, so 3725 becomes 1 h 2 min 5 s and is printed
        // as "01:02:05".
        tick = new TimeSpan(0,0, times);
       
        var hhmmss = string.Format("{0:D2}:{1:D2}:{2:D2}", tick.Hours, tick.Minutes, tick.Seconds);
        accumulativeTimeLabel.text = hhmmss;
    }

    /// <summary>
    /// Must be called before UpdateView; otherwise GetCfg is null when UpdateView invokes it.
    /// </summary>
    public void SetCfg(Func<ActivityTimeCountTypeSubCfg> aFunc)
    {
        GetCfg = aFunc;
    }

    public void SetCloseBtnDelegate()
    {
        UIUtility.SetButtonEventDelegate(btnClose, () =>
        {
            uiManager.CloseView(ID);
        });
    }
}
