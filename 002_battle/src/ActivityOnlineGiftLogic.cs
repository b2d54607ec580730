/*
 * Opens the online-gift popup and sends the request to claim its current reward. Show,
 * SetGainRewardReq and UpdateView each first ask CSharpFunctionToLua whether a Lua function is
 * registered under this class and method name. If one is, they call it and skip the C# path.
 * Otherwise Show opens the view and passes viewInitFunc of the shared logic instance, which binds
 * the close, claim and top-panel clicks. A claim click goes through OnBtnGainClick to
 * SetGainRewardReq. That method sends a TAKE_GIFT request built from the current time-count item,
 * and on success refreshes the open view and shows the reward popup.
 */
using System;
using activityTimeCountType;

public class ActivityOnlineGiftLogic
{
    /// <summary>
    /// Built on the first view init and kept, so the same delegate instance is given to the top
    /// panel every time the view is set up.
    /// </summary>
    static Action<UnityEngine.GameObject> handleTime;
    static Action<int, string> onFailed;
    public static ActivityOnlineGiftLogic logic = new ActivityOnlineGiftLogic();
        
    public static void Show()
    {
        if(CSharpFunctionToLua.Check("ActivityOnlineGiftLogic", "Show"))
        {
            CSharpFunctionToLua.CallLuaFunction("ActivityOnlineGiftLogic", "Show");
            return;
        }
        ActivityOnlineGiftView.Show(logic.viewInitFunc);
    }

    /// <summary>
    /// Can run more than once for one Show call, once from the view's activation callback and once
    /// directly, so every binding here must tolerate being reapplied.
    /// </summary>
    void viewInitFunc(ActivityOnlineGiftView view)
    {
        view.OnBtnCloseClick(() =>
        {
            // Checks that the view object still exists when the close click fires, before asking
            // the UI manager to close it.
            if (view)
            {
                GameFramework.UIManager.Instance.CloseView(view);
            }
        });

        view.OnBtnGainClick(() =>
        {
            OnBtnGainClick(view);
        });

        ActivityOnlineGiftView handleView = view;
        handleView.TopPanelClick(handleTime ?? (handleTime = delegate(UnityEngine.GameObject go) {
            // The current tier is looked up when the panel is clicked, not when it is bound, so
            // the notice shows the tier that is current at click time.
            ActivityTimeCountTypeItem item = ActivityTimeCountTypeItemHolder.Instance.GetTimeCountItem();
            ActivityOnlineGiftNoticeLogic.Instance.ShowView(item.GetCurrentSubItem().CfgId);
        }));
    }

    /// <summary>
    /// 领取在线礼包
    /// </summary>
    public static void SetGainRewardReq()
    {
        if(CSharpFunctionToLua.Check("ActivityOnlineGiftLogic", "SetGainRewardReq"))
        {
            CSharpFunctionToLua.CallLuaFunction("ActivityOnlineGiftLogic", "SetGainRewardReq");
            return;
        }
        // The activity is named by the item's config id and the tier by the config id of the first
        // untaken sub item.
        ActivityCommonReqMsg activityCommonReq = new ActivityCommonReqMsg();
        ActivityTimeCountTypeItem item = ActivityTimeCountTypeItemHolder.Instance.GetTimeCountItem();
        activityCommonReq.activityId = item.CfgId;
        activityCommonReq.subItemId = item.GetCurrentSubItem().CfgId;
        activityCommonReq.reqType = RequestType.TAKE_GIFT;
        // The callback calls GetCurrentSubItem again when the response arrives, rather than
        // reusing the tier that was read while the request was built.
        Action<ActivityCommonRspMsg> succHandle = (ActivityCommonRspMsg rep) =>
            {
                UpdateView();
                ActivityUtil.ShowRewardListPopUpView(item.GetCurrentSubItem().Cfg.GiftId, true);
                //推送
                if (item.GetCurrentSubItem().Cfg.IsPush)
                {
                    //在线推送
                    ActivityOnlineGiftNoticeLogic.Instance.ShowView(item.GetCurrentSubItem().CfgId, true);
                }
            };
        onFailed = onFailed ?? (Action<int, string>)delegate(int arg1, string arg2)
            {
                UIMsgTips.Show("recv fail");
            };
        Action<int, string> failHandle = onFailed;
        NetMsg_ActivityTimeCountType.Send(activityCommonReq, succHandle);
    }

    /// <summary>
    /// 点击领取按钮
    /// </summary>
    /// <param name="view"></param>
    void OnBtnGainClick(ActivityOnlineGiftView view)
    {
        ActivityTimeCountTypeItem item = ActivityTimeCountTypeItemHolder.Instance.GetTimeCountItem();
        // Both the all-taken case and the not-yet-claimable case just close the view; only a
        // claimable tier sends the request.
        if (item.IsAllTaken())
        {
            GameFramework.UIManager.Instance.CloseView(view);
        }
        else
        {
            if (!item.CanTake())
            {
                GameFramework.UIManager.Instance.CloseView(view);
            }
            else
            {
                SetGainRewardReq();
            }
        }
    }

    /// <summary>
    /// 更新view
    /// </summary>
    public static void UpdateView()
    {
        if(CSharpFunctionToLua.Check("ActivityOnlineGiftLogic", "UpdateView"))
        {
            CSharpFunctionToLua.CallLuaFunction("ActivityOnlineGiftLogic", "UpdateView");
            return;
        }
         // Refreshes only when the UI manager currently holds the online-gift view; otherwise the
         // call does nothing.
         ActivityOnlineGiftView view = GameFramework.UIManager.Instance.GetView(ViewID.UI_OnlineGift) as ActivityOnlineGiftView;
         if (view)
         {
             view.UpdateView();
         }
    }
    /// <summary>
    /// Closes by view id, so no view reference is needed.
    /// </summary>
    public static void CloseView()
    {
        GameFramework.UIManager.Instance.CloseView(ViewID.UI_OnlineGift);

    }
 
}
