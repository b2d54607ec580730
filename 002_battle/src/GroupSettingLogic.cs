/*
 * Drives the group settings window and its server requests. Each public method first asks
 * CSharpFunctionToLua whether a Lua override exists, and if so delegates to it and returns. show
 * loads the shared static view data from the current group base data, opens the view with
 * InitSettingReactiveEvt as its binding callback, and starts the mail cooldown loop. UI events
 * either edit that shared view data locally or send group requests, and most successful responses
 * show the server tip and re-fire the data stream so the view redraws. cancelSettingBtnEvt gathers
 * the view's unsubscribe actions, and timeCancel holds the pending one-second countdown task.
 */
using System;
using groupproto;
using UnityEngine;
using GameFramework;
using FP;
using FRP;
using ICSharpCode.SharpZipLib.GZip;

public class GroupSettingLogic
{
    /// <summary>
    /// One instance shared by every opening of the window, so every handler reads and writes the
    /// same state.
    /// </summary>
    private static GroupSettingViewData groupSettingViewData = new GroupSettingViewData();

    public static void show()
    {
        if (CSharpFunctionToLua.Check("GroupSettingLogic", "show"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupSettingLogic", "show", new object[0]);
            return;
        }

        // The view data is filled from the group base data before the view opens, so the first
        // stream value matches the stored group settings.
        groupSettingViewData.init(GroupBaseDataHolder.Instance.get());
        GroupSettingView.Show(groupSettingViewData.DataStream, InitSettingReactiveEvt, false);

        // The cooldown is recomputed on each show because it is derived from the last send time,
        // not kept across openings.
        StartMailCDCounter();
    }

    public static void fireDataUpdate()
    {
        if (CSharpFunctionToLua.Check("GroupSettingLogic", "fireDataUpdate"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupSettingLogic", "fireDataUpdate", new object[0]);
            return;
        }

        groupSettingViewData.fireDataUpdate();
    }

    /// <summary>
    /// The actions returned by every subscription in InitSettingReactiveEvt are combined into this
    /// one delegate.
    /// </summary>
    private static Action cancelSettingBtnEvt = null;

    public static void InitSettingReactiveEvt(IGroupSettingView view)
    {
        if (CSharpFunctionToLua.Check("GroupSettingLogic", "InitSettingReactiveEvt"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupSettingLogic", "InitSettingReactiveEvt", new object[] { view });
            return;
        }

        // A null view leaves no handlers registered and no red-point event added.
        if (view == null)
            return;

        // Passes the stored actions through DoOnceNull before this view's subscriptions are
        // combined into the field.
        cancelSettingBtnEvt = cancelSettingBtnEvt.DoOnceNull();


        // Any close click first passes the gathered actions through DoOnceNull. When isClose is
        // true, the handler stops there. Otherwise it also closes the window through the view
        // manager.
        cancelSettingBtnEvt += view.OncloseBtnClick.Subscribe(delegate(UIButton btn, bool isClose)
        {
            cancelSettingBtnEvt = cancelSettingBtnEvt.DoOnceNull();
            if (isClose)
                return;
            CloseSettingHandler();
        });

        // Each tab toggle goes through ToggleSettingViewTab, which acts only when the toggle turns
        // on, so the tab that turns off cannot overwrite the selection.
        cancelSettingBtnEvt += GameUtil.SetReactiveHandler<UIToggle>(view.OnsettingToggleClick, delegate (UIToggle comp)
        {
            ToggleSettingViewTab(comp, SettingTab.Setting);
        });


        cancelSettingBtnEvt += GameUtil.SetReactiveHandler<UIToggle>(view.OnmanageToggleClick, delegate (UIToggle comp)
        {
            ToggleSettingViewTab(comp, SettingTab.Manage);
        });

        cancelSettingBtnEvt += GameUtil.SetReactiveHandler<UIToggle>(view.OnapplyToggleClick, delegate (UIToggle comp)
        {
            ToggleSettingViewTab(comp, SettingTab.Apply);
        });

        cancelSettingBtnEvt += GameUtil.SetReactiveHandler<UIToggle>(view.OnemailToggleClick, delegate (UIToggle comp)
        {
            ToggleSettingViewTab(comp, SettingTab.Email);
        });

        cancelSettingBtnEvt += GameUtil.SetReactiveHandler<UIButton>(view.OnnameModifyBtnClick, ModifyNameBtnHandler);

        // The tuple carries the mail title in p1 and the body in p2, as SendEmailHandler reads
        // them.
        cancelSettingBtnEvt += GameUtil.SetReactiveHandler<FP.Tuple<string, string>>(view.OnsendEmailBtnClick, SendEmailHandler);

        // Accepting or rejecting every applicant asks for confirmation first. Single-applicant
        // accept and reject further down send at once with the player's id.
        cancelSettingBtnEvt += GameUtil.SetReactiveHandler<UIButton>(view.OnacceptBtnClick, delegate(UIButton btn)
        {
            AcceptAllPlayersHandler();
        });

        cancelSettingBtnEvt += GameUtil.SetReactiveHandler<UIButton>(view.OnrejectBtnClick, delegate (UIButton btn)
        {
            RejectAllPlayersHandler();
        });

        cancelSettingBtnEvt += GameUtil.SetReactiveHandler<string>(view.OnSaveCfgBtnClick, SaveConfigHandler);

        // The right arrow raises the required apply level and the left arrow lowers it. The
        // condition arrows follow the same rule. Both change only client-side values until the
        // configuration is saved.
        cancelSettingBtnEvt += GameUtil.SetReactiveHandler<UIButton>(view.OnlevelRightBtnClick, delegate (UIButton btn)
        {
            ApplyLevelChangeHandler(true);
        });

        cancelSettingBtnEvt += GameUtil.SetReactiveHandler<UIButton>(view.OnleftLevelBtnClick, delegate (UIButton btn)
        {
            ApplyLevelChangeHandler(false);
        });

        cancelSettingBtnEvt += GameUtil.SetReactiveHandler<UIButton>(view.OnconditionLeftBtnClick, delegate (UIButton btn)
        {
            ApplyConditionChangeHandler(false);
        });

        cancelSettingBtnEvt += GameUtil.SetReactiveHandler<UIButton>(view.OnconditionRightBtnClick, delegate (UIButton btn)
        {
            ApplyConditionChangeHandler(true);
        });

        cancelSettingBtnEvt += GameUtil.SetReactiveHandler<UIButton>(view.OniconModifyBtnClick, delegate (UIButton a)
        {
            ModifyGuildIconHandler();
        });

        cancelSettingBtnEvt += GameUtil.SetReactiveHandler<string>(view.OnRejectPlayerClick, RejectPlayerHandler);

        cancelSettingBtnEvt += GameUtil.SetReactiveHandler<string>(view.OnAcceptPlayerClick, AcceptPlayerHandler);

        // Each member action receives the selected member's data, and its handler sends only that
        // member's UserId.
        cancelSettingBtnEvt += GameUtil.SetReactiveHandler<GroupMemberData>(view.OnTransferLeaderBtnClick, TransferLeaderHandler);

        cancelSettingBtnEvt += GameUtil.SetReactiveHandler<GroupMemberData>(view.OncancelNominateBtnClick, CancelNominateHandler);

        cancelSettingBtnEvt += GameUtil.SetReactiveHandler<GroupMemberData>(view.OnAssistantLeaderBtnClick, AssistantLeaderHandler);

        cancelSettingBtnEvt += GameUtil.SetReactiveHandler<GroupMemberData>(view.OnkickOffBtbClick, kickOffHandler);

        cancelSettingBtnEvt += GameUtil.SetReactiveHandler<GroupMemberData>(view.OnNominateOfficerBtnClick, NominateOfficerHandler);

        InterLayer.RedPointManager.Instance.AddRedPointEvent(CONFIG_RedPoint.RedPointMap.RedPointType.GROUP_WINDOW_MANAGER_ENTER_GROUP, view, view.SetRedPointState);

        (view as GroupSettingView).SetDissolveBtnEvent(ClickDissovleBtnEvent);
    }
    /// <summary>
    /// Reads the dismissal cooldown from group base config row "1" and falls back to 3600 seconds
    /// when that row is missing. The seconds are multiplied by 1000 because ParseTimeMillis2Str
    /// takes milliseconds. For example, a cooldown of 7200 passes 7,200,000.
    /// </summary>
    private static void ClickDissovleBtnEvent()
    {
        var cdData = ICfgHelper<GroupBaseCfgHelper, GroupBaseCfg>.instance.GetCfg("1");
        int second = 3600;
        if (cdData != null)
        {
            second = cdData.DismissCoolingTime;
        }
        string str = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("662").Text;
        str = string.Format(str, TimeUtil.ParseTimeMillis2Str(second * 1000, true));
        var msgBox = UIMsgBox.Show(str, null, eMsgBoxType.MB_YESNO, null, null);
        // Only the right button of the yes/no box sends the dissolve request. On success the
        // settings view closes and GroupCountLogic's view is shown in its place.
        msgBox.SetRightBtnClickedDelegate(delegate (GameObject go)
        {
            GroupBaseMgrCommonReqMsg reqMsg = NetMsg_GroupBase.getCommonReqMsg(RequestType.REQ_DISSOLVE_GROUP);
            NetMsg_GroupBase.Send(reqMsg, delegate (GroupBaseMgrCommonRspMsg resp)
            {
                if (resp.isSuccess)
                {
                    ((ViewManager)UIManager.Instance).CloseView(ViewID.GuildSettingView, null);
                    GroupCountLogic.showView();
                }
            });
        });
    }
    /// <summary>
    /// Unlike the other member actions, the leader transfer goes through the NetMsg_GroupPersonal
    /// channel. Its payload is a TransferGroupLeaderPostReqMsg holding only the target's UserId.
    /// </summary>
    private static void TransferLeaderHandler(GroupMemberData memberInfo)
    {
        string str = ChineseCfgHelper.instance.GetString("GROUP_TRANSFER_LEADER_SURE");
        var msgBox = UIMsgBox.Show(str, null, eMsgBoxType.MB_YESNO, null, null);
        msgBox.SetRightBtnClickedDelegate(delegate (GameObject go)
        {
            TransferGroupLeaderPostReqMsg _reqMsg = new TransferGroupLeaderPostReqMsg();
            _reqMsg.memberId = memberInfo.UserId;
            GroupPersonalCommonReqMsg reqMsg = NetMsg_GroupPersonal.getCommonReqMsg(RequestType.REQ_TRANSFER_GROUP_LEADER);
            reqMsg.transferLeaderPostReq = _reqMsg;
            NetMsg_GroupPersonal.Send(reqMsg, delegate (GroupPersonalCommonRspMsg resp)
            {
                if (resp.isSuccess)
                {
                    UIMsgTips.ShowText(resp.tipMsg);
                    groupSettingViewData.fireDataUpdate();
                }
            });
        });
    }

    /// <summary>
    /// After confirmation, asks the server to cancel the selected member's nominated post. On
    /// success it shows the tip and refreshes the view.
    /// </summary>
    private static void CancelNominateHandler(GroupMemberData memberInfo)
    {
        string str = ChineseCfgHelper.instance.GetString("GROUP_CANCEL_NOMINATE");
        var msgBox = UIMsgBox.Show(str, null, eMsgBoxType.MB_YESNO, null, null);
        msgBox.SetRightBtnClickedDelegate(delegate (GameObject go)
        {
            GroupCancelNominatePostReqMsg _reqMsg =  new GroupCancelNominatePostReqMsg();
            _reqMsg.memberId = memberInfo.UserId;
            GroupMemberMgrCommonReqMsg reqMsg = NetMsg_GroupMember.getCommonReqMsg(RequestType.REQ_CANCEL_NOMINATE_POST);
            reqMsg.groupCancelNominatePostReq = _reqMsg;
            NetMsg_GroupMember.Send(reqMsg, delegate (GroupMemberMgrCommonRspMsg resp)
            {
                if (resp.isSuccess)
                {
                    UIMsgTips.ShowText(resp.tipMsg);
                    groupSettingViewData.fireDataUpdate();
                }
            });

        });
    }

    /// <summary>
    /// Assistant leader and officer use the same request through ReqNominate and differ only in the
    /// GroupPost sent.
    /// </summary>
    private static void AssistantLeaderHandler(GroupMemberData memberInfo)
    {
        string str = ChineseCfgHelper.instance.GetString("GROUP_ASSISTANT_LEADER");
        var msgBox = UIMsgBox.Show(str, null, eMsgBoxType.MB_YESNO, null, null);
        msgBox.SetRightBtnClickedDelegate(delegate (GameObject go)
        {
            ReqNominate(memberInfo, GroupPost.ASSISTANT_LEADER);
        });
    }

    private static void NominateOfficerHandler(GroupMemberData memberInfo)
    {
        string str = ChineseCfgHelper.instance.GetString("GROUP_OFFICER");
        var msgBox = UIMsgBox.Show(str, null, eMsgBoxType.MB_YESNO, null, null);
        msgBox.SetRightBtnClickedDelegate(delegate (GameObject go)
        {
            ReqNominate(memberInfo, GroupPost.OFFICEHOLDER);
        });
    }

    /// <summary>
    /// Sends without its own confirmation, so callers that need a yes/no prompt must show it first,
    /// as the two nomination handlers above do.
    /// </summary>
    public static void ReqNominate(GroupMemberData memberInfo, GroupPost post)
    {
        if (CSharpFunctionToLua.Check("GroupSettingLogic", "ReqNominate"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupSettingLogic", "ReqNominate", new object[] { memberInfo, post });
            return;
        }

        GroupNominatePostReqMsg _reqMsg = new GroupNominatePostReqMsg();
        _reqMsg.memberId = memberInfo.UserId;
        _reqMsg.post = post;
        GroupMemberMgrCommonReqMsg reqMsg = NetMsg_GroupMember.getCommonReqMsg(RequestType.REQ_NOMINATE_POST);
        reqMsg.groupNominatePostReq = _reqMsg;
        NetMsg_GroupMember.Send(reqMsg, delegate (GroupMemberMgrCommonRspMsg resp)
        {
            if (resp.isSuccess)
            {
                UIMsgTips.ShowText(resp.tipMsg);
                groupSettingViewData.fireDataUpdate();
            }
        });

    }

    /// <summary>
    /// After confirmation, removes the member with REQ_KICKMEMBER. The refresh waits for a
    /// successful response, so a failed kick leaves the view unchanged.
    /// </summary>
    private static void kickOffHandler(GroupMemberData memberInfo)
    {
        string str = ChineseCfgHelper.instance.GetString("GROUP_KICK_OFF_SURE");
        var msgBox = UIMsgBox.Show(str, null, eMsgBoxType.MB_YESNO, null, null);
        msgBox.SetRightBtnClickedDelegate(delegate (GameObject go)
        {
            KickMemberReqMsg _reqMsg = new KickMemberReqMsg();
            _reqMsg.memberId = memberInfo.UserId;
            GroupMemberMgrCommonReqMsg reqMsg = NetMsg_GroupMember.getCommonReqMsg(RequestType.REQ_KICKMEMBER);
            reqMsg.kickMemberReq = _reqMsg;
            NetMsg_GroupMember.Send(reqMsg, delegate (GroupMemberMgrCommonRspMsg resp)
            {
                if (resp.isSuccess)
                {
                    UIMsgTips.ShowText(resp.tipMsg);
                    groupSettingViewData.fireDataUpdate();
                }
            });

        });
    }


    private static void RejectPlayerHandler(string id)
    {
        reqReceiveOrReject(false, id);
    }

    private static void AcceptPlayerHandler(string id)
    {
        reqReceiveOrReject(true, id);
    }

    private static void RejectAllPlayersHandler()
    {
        string str = ChineseCfgHelper.instance.GetString("GROUP_ALL_REJECT");
        var msgBox = UIMsgBox.Show(str, null, eMsgBoxType.MB_YESNO, null, null);
        msgBox.SetRightBtnClickedDelegate(delegate (GameObject go)
        {
            reqReceiveOrReject(false, string.Empty);
        });
    }

    private static void AcceptAllPlayersHandler()
    {
        string str = ChineseCfgHelper.instance.GetString("GROUP_ALL_ACCEPT");
        var msgBox = UIMsgBox.Show(str, null, eMsgBoxType.MB_YESNO, null, null);
        msgBox.SetRightBtnClickedDelegate(delegate (GameObject go)
        {
            reqReceiveOrReject(true, string.Empty);
        });
    }

    /// <summary>
    /// Accepting or rejecting one applicant and all applicants share this one request. The case is
    /// chosen by whether an applicant id is given.
    /// </summary>
    private static void reqReceiveOrReject(bool isReceive, string applyMemberId)
    {
        GroupMemberReceiveReqMsg _reqMsg = new GroupMemberReceiveReqMsg();
        _reqMsg.isReceive = isReceive;
        // A null or empty id leaves applyMemberId unset. Only the accept-all and reject-all
        // handlers pass string.Empty for this case.
        if (!string.IsNullOrEmpty(applyMemberId))
        {
            _reqMsg.applyMemberId = applyMemberId;
        }
        GroupMemberMgrCommonReqMsg reqMsg = NetMsg_GroupMember.getCommonReqMsg(RequestType.REQ_RECEIVE_APPLY);
        reqMsg.groupMemberReceiveReq = _reqMsg;
        NetMsg_GroupMember.Send(reqMsg, delegate (GroupMemberMgrCommonRspMsg resp)
        {
            if (resp.isSuccess)
            {
                UIMsgTips.ShowText(resp.tipMsg);
                groupSettingViewData.fireDataUpdate();
            }
        });
    }

    /// <summary>
    /// Sends one mail to the whole group. A successful send restarts the cooldown counter before
    /// the view refreshes, so the new remaining time is shown.
    /// </summary>
    private static void SendEmailHandler(FP.Tuple<string, string> emailInfo)
    {
        string title = emailInfo.p1;
        string content = emailInfo.p2;
        GroupEmailForAllReqMsg _reqMsg = new GroupEmailForAllReqMsg();
        _reqMsg.emailTitle = title;
        _reqMsg.emailContent = content;
        GroupMemberMgrCommonReqMsg reqMsg = NetMsg_GroupMember.getCommonReqMsg(RequestType.REQ_GROUP_EMAIL_4_ALL);
        reqMsg.groupEmailForAllReq = _reqMsg;
        NetMsg_GroupMember.Send(reqMsg, delegate (GroupMemberMgrCommonRspMsg resp)
        {
            if (resp.isSuccess)
            {
                UIMsgTips.ShowText(resp.tipMsg);
                StartMailCDCounter();
                groupSettingViewData.fireDataUpdate();
            }
        });


    }

    private static void ToggleSettingViewTab(UIToggle toggle, SettingTab tab)
    {
        // Toggle events also fire when a toggle turns off. Only the one that turns on changes the
        // tab.
        if (toggle.value)
        {
            groupSettingViewData.SettingViewTab = tab;
            groupSettingViewData.fireDataUpdate();
        }
    }

    private static void CloseSettingHandler()
    {
        ((ViewManager)UIManager.Instance).CloseView(GroupSettingView.GetViewID, null);
    }

    private static void ModifyGuildIconHandler()
    {
        GroupCreationLogic.showGroupModifyIconView();
    }

    private static void ModifyNameBtnHandler(UIButton btn)
    {
        GroupCreationLogic.showGroupModifyNameView();
    }

    /// <summary>
    /// Only the client-side copy changes here. The server sees it only when ReqSaveGroupSetting
    /// finds it differs from the stored group data.
    /// </summary>
    private static void ApplyConditionChangeHandler(bool isRise)
    {
        groupSettingViewData.updateClientApplyCondition(isRise);
        groupSettingViewData.fireDataUpdate();
    }

    private static void ApplyLevelChangeHandler(bool isRise)
    {
        groupSettingViewData.updateClientApplyLevel(isRise);
        groupSettingViewData.fireDataUpdate();
    }

    /// <summary>
    /// The description from the view is stored first, because ReqSaveGroupSetting compares the view
    /// data's Declaration against the stored value.
    /// </summary>
    private static void SaveConfigHandler(string guildDescStr)
    {
        groupSettingViewData.Declaration = guildDescStr;
        ReqSaveGroupSetting();
    }

    /// <summary>
    /// Compares icon, declaration, validate type and apply level in the view data with the stored
    /// group base data, and fills only the fields that differ. For example, if only the apply level
    /// went from 10 to 20, the request carries applyLevel alone. With no difference, no request is
    /// sent.
    /// </summary>
    private static void ReqSaveGroupSetting()
    {
        bool isChange = false;
        GroupSettingReqMsg reqMsg = new GroupSettingReqMsg();

        GroupBaseData groupBaseData = GroupBaseDataHolder.Instance.get();
        if(!string.Equals(groupBaseData.IconId, groupSettingViewData.GroupIcon))
        {
            reqMsg.groupIcon = groupSettingViewData.GroupIcon;
            isChange = true;
        }

        if(!string.Equals(groupBaseData.Declaration, groupSettingViewData.Declaration))
        {
            reqMsg.declaration = groupSettingViewData.Declaration;
            isChange = true;
        }

        if(groupBaseData.ValidateType != groupSettingViewData.ValidateType)
        {
            reqMsg.validateType = groupSettingViewData.ValidateType;
            isChange = true;
        }

        if(groupBaseData.ApplyLevel != groupSettingViewData.ApplyLevel)
        {
            reqMsg.applyLevel = groupSettingViewData.ApplyLevel;
            isChange = true;
        }

        if(isChange)
        {
            GroupBaseMgrCommonReqMsg _reqMsg = NetMsg_GroupBase.getCommonReqMsg(RequestType.REQ_GROUP_SET);
            _reqMsg.groupSettingReq = reqMsg;
            NetMsg_GroupBase.Send(_reqMsg, delegate (GroupBaseMgrCommonRspMsg resp)
            {
                if(resp.isSuccess)
                {
                    UIMsgTips.ShowText(resp.tipMsg);
                    groupSettingViewData.fireDataUpdate();
                }
            });
        }
    }

    /// <summary>
    /// Holds the cancel action of the next scheduled GroupMailCDTimeCnt run, so a restart can drop
    /// the pending tick.
    /// </summary>
    static Action timeCancel;
    /// <summary>
    /// Sets the remaining cooldown from the stored last send time, then runs the tick once, and the
    /// tick schedules itself from there.
    /// </summary>
    private static void StartMailCDCounter()
    {
        groupSettingViewData.GroupMailCDTime = CalSendMailCDTime(UserGroupDataHolder.Instance.GetSendGroupEmailTime());
        GroupMailCDTimeCnt();
    }

    private static int CalSendMailCDTime(long lastSentTime)
    {
        // A last send time of 0 means no mail is recorded, so no cooldown applies.
        if(lastSentTime == 0)
            return 0;
        
        // The elapsed span is divided by 1000 to turn milliseconds into whole seconds for
        // comparison with the configured cooldown.
        int timeSpan = (int) (TimeUtil.getTimeSpanToNow(lastSentTime)/1000);
        int groupCd = ICfgHelper<GroupBaseCfgHelper, GroupBaseCfg>.instance.GetGroupMailCD();

        // For example, a 300-second cooldown with mail sent 120 seconds ago leaves 180. Mail sent
        // 400 seconds ago gives -100, which is clamped to 0.
        int lastCD = groupCd - timeSpan;
        if(lastCD > 0)
        {
            return lastCD;
        }

       return 0;
    }

    public static void GroupMailCDTimeCnt()
    {
        if (CSharpFunctionToLua.Check("GroupSettingLogic", "GroupMailCDTimeCnt"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupSettingLogic", "GroupMailCDTimeCnt", new object[0]);
            return;
        }

        // The refresh runs before the countdown step, so the view shows the value as it was when
        // this tick began.
        groupSettingViewData.fireDataUpdate();

        // Any pending tick is passed through DoOnceNull first, so a restart from show or a sent
        // mail does not add a second chain of ticks.
        timeCancel = timeCancel.DoOnceNull();
        groupSettingViewData.GroupMailCDTimeCountDown();
        // The task reschedules every 1.0 seconds while GroupMailCDTime is at least -1. The chain
        // ends only once the value drops below -1.
        if(groupSettingViewData.GroupMailCDTime >= -1)
            timeCancel = MultiTasks.AsynUITask.Run(1.0f, GroupMailCDTimeCnt);
    }

    /// <summary>
    /// Stores the chosen icon only in the view data, without firing an update. It reaches the
    /// server when the settings are saved and the icon differs from the stored one.
    /// </summary>
    public static void ChangeGroupIcon(string iconId)
    {
        if (CSharpFunctionToLua.Check("GroupSettingLogic", "ChangeGroupIcon"))
        {
            CSharpFunctionToLua.CallLuaFunction("GroupSettingLogic", "ChangeGroupIcon", new object[] { iconId });
            return;
        }

        groupSettingViewData.GroupIcon = iconId;
    }
}
