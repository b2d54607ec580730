/*
 * Drives the defend-record window: it opens the window or defers to a Lua override, wires its
 * buttons, refreshes it on record-update events and sends claim requests. Each init stores the
 * event's removal action in acList. HideViewCallBack runs and clears those actions before
 * subscribing again and when the window is closed. A successful claim shows the defend-reward
 * popup and refreshes group-secret data.
 */
using System;
using System.Collections.Generic;
using GameFramework;

public class GroupSecretRecordLogic
{
    public static GroupSecretRecordLogic Instance
    {
        get
        {
            return SingletonPool.Get<GroupSecretRecordLogic>();
        }
    }

    private List<Action> acList = new List<Action>();

    public void ShowView()
    {
        if (CSharpFunctionToLua.Check("GroupSecretRecordLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupSecretRecordLogic", "ShowView", new object[0]);
            return;
        }
        GroupSecretRecordView.Show(InitView);
    }

    /// <summary>
    /// Can run twice for one opening, once from the activate event and once directly in Show; the
    /// listener of an earlier run is removed first, so one stays.
    /// </summary>
    private void InitView(GroupSecretRecordView view)
    {
        HideViewCallBack();
        var removeListener = UIEventSystem.UIEventMgr.Register(DefendRecordEvent.REOCRD_UPDATE.ToString(), (eventName, eventData) =>
        {
            // The view may already be closed or destroyed when the event arrives, so the refresh
            // runs only while it is still showing.
            if (view && view.IsOnShowing)
            {
                view.UpdateView();
            }
        });

        acList.Add(removeListener);

        // The handler must be set before UpdateView, because each row receives it during that
        // refresh.
        view.SetGetDefendRewardHandler(GetReward);
        view.OnAutoGetBtnClick(GetReward);
        view.OnBtnCloseClick(() =>
        {
            HideViewCallBack();
            UIManager.Instance.CloseView(view);
        });
        view.UpdateView();
    }

    private void HideViewCallBack()
    {
        // n is read before the loop, and every action runs before Clear, so each stored listener
        // is removed once.
        for (int i = 0, n = acList.Count; i < n; i++)
        {
            acList[i].DoOnceNull();
        }

        acList.Clear();
    }

    private void GetReward(int id)
    {
        groupSecret.GroupSecretCommonReqMsg msg = new groupSecret.GroupSecretCommonReqMsg();
        msg.reqType = groupSecret.RequestType.GET_DEFEDN_REWARD;
        msg.version = GroupSecretVersionData.getVersionAsJson();
        groupSecret.GetDefendRecordRewardReqMsg subMsg = new groupSecret.GetDefendRecordRewardReqMsg();
        // The auto-claim button passes -1, which leaves id unset on the sub-message; a row passes
        // its own record id.
        if (id >= 0)
        {
            subMsg.id = id;
        }
        msg.getDefendRewardReqMsg = subMsg;

        Action<int, int, groupSecret.GroupSecretCommonRspMsg> succeedAction = (arg1, arg2, resp) =>
        {
            string tip = resp.tipMsg;
            if (!string.IsNullOrEmpty(tip))
                UIMsgTips.Show(tip);

            if (resp.isSuccess)
            {
                var defendRewardRsp = resp.getDefendRewardRspMsg;
                GroupSecretDefendRewardLogic.ShowView(defendRewardRsp.defendTimes, defendRewardRsp.getDefendRewardKeyNum);
                GroupSecretLogic.Instance.FireData();
            }
        };
        // Failed requests get an empty handler, so nothing is shown when one fails.
        Action<int, string> failedAction = (arg1, arg2) =>
        {
        };

        RequestSender.SendMessage(MsgDef.Command.GROUP_SECRET_COMMON, msg, succeedAction, failedAction, false);
    }
}
