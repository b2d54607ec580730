/*
 * Drives the group-secret invitation flow around one GroupSecretInviteViewData that holds the
 * secret ID, the message text and the selected members. ShowView opens the invite view, and
 * InitView wires its buttons, registers its UpdateView on the data and preselects every member.
 * The detail view edits the same selection, and its confirm button pushes the result back to the
 * invite view. Every public method first asks CSharpFunctionToLua whether a Lua override exists;
 * if one does, it forwards the arguments there and returns without running the C# body.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using groupSecret;
using UnityEngine;

public class GroupSecretInviteLogic
{
    /// <summary>
    /// Shared by both views; SelectAll replaces its selection each time the invite view is
    /// initialized.
    /// </summary>
    GroupSecretInviteViewData viewData = new GroupSecretInviteViewData();

    public static GroupSecretInviteLogic Instance
    {
        get { return SingletonPool.Get<GroupSecretInviteLogic>(); }
    }

    public void ShowView(string secretId)
    {
        if (CSharpFunctionToLua.Check("GroupSecretInviteLogic", "ShowView")) { CSharpFunctionToLua.CallLuaFunction("GroupSecretInviteLogic", "ShowView", new object[] { secretId }); return; }
        // The ID is stored before the view opens so that InitView and the later request see it.
        this.viewData.SecretId = secretId;
        GroupSecretInviteView.Show(InitView);
    }

    public void InitView(GroupSecretInviteView view)
    {
        if (CSharpFunctionToLua.Check("GroupSecretInviteLogic", "InitView")) { CSharpFunctionToLua.CallLuaFunction("GroupSecretInviteLogic", "InitView", new object[] { view }); return; }
        view.SetBtnDetailDelegate(new EventDelegate.Callback(() => { ShowDetailView(); }));
        view.SetBtnCancelDelegate(new EventDelegate.Callback(() => { UIManager.Instance.CloseView(view); }));
        view.SetBtnSureDelegate(new System.Action<string>(SetUserInput), () =>
        {
            RequestInviteGroupMember();
            UIManager.Instance.CloseView(view);
        });
        // Registration comes before SelectAll and FireData, so the Fire below already reaches this
        // view's UpdateView.
        viewData.Register(view.UpdateView);
        SelectAll();
        FireData();
    }

    private void SetUserInput(string inputStr)
    {
        this.viewData.InviteInpute = inputStr;
    }

    public void FireData()
    {
        if (CSharpFunctionToLua.Check("GroupSecretInviteLogic", "FireData")) { CSharpFunctionToLua.CallLuaFunction("GroupSecretInviteLogic", "FireData", new object[0]);  return; }
        viewData.Fire();
    }

    public void FireDataForDetailView()
    {
        if (CSharpFunctionToLua.Check("GroupSecretInviteLogic", "FireDataForDetailView")) { CSharpFunctionToLua.CallLuaFunction("GroupSecretInviteLogic", "FireDataForDetailView", new object[0]);  return; }
        // The detail view is refreshed only while it is open; otherwise the change just waits in
        // viewData.
        GroupSecretInviteDetailView view = UIManager.Instance.GetView(ViewID.UI_GroupSecretInviteDetails) as GroupSecretInviteDetailView;
        if (view == null) { return; }
        view.UpdateView(this.viewData);
    }

    public List<GroupMemberData> GetGroupMembers()
    {
        List<GroupMemberData> members = GroupMemberDataHolder.Instance.GetMemberListByMe();
        return members;
    }

    /// <summary>
    /// 发送邀请加入探索队伍的消息
    /// </summary>
    public void RequestInviteGroupMember()
    {
        if (CSharpFunctionToLua.Check("GroupSecretInviteLogic", "RequestInviteGroupMember")) { CSharpFunctionToLua.CallLuaFunction("GroupSecretInviteLogic", "RequestInviteGroupMember", new object[0]);  return; }
        
        GroupSecretCommonReqMsg reqMsg = new GroupSecretCommonReqMsg();
        reqMsg.reqType = RequestType.INVITE_MEMBER_DEFEND;
        InviteGroupMemberDefendReqMsg subMsg = new InviteGroupMemberDefendReqMsg();
        subMsg.id = this.viewData.SecretId;
        subMsg.message = viewData.InviteInpute;
        List<GroupMemberData> membersChoosen = viewData.selectedMembers;
        // With no selected members, the text of entry "628" is shown and nothing is sent; the
        // message built above is dropped.
        if (membersChoosen.Count == 0)
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("628").Text);
            return;
        }

        for (int i = 0; i < membersChoosen.Count; i++)
        {
            subMsg.memberId.Add(membersChoosen[i].UserId);
        }

        reqMsg.inviteReqMsg = subMsg;
        // The server tip is shown whenever it is present, and the "629" text is shown as well when
        // isSuccess is set, so one reply can show two tips.
        Action<int, int, GroupSecretCommonRspMsg> successCallBack = (x, y, resp) =>
        {
            if (!string.IsNullOrEmpty(resp.tipMsg))
            {
                UIMsgTips.Show(resp.tipMsg);
            }
            
            if (resp.isSuccess)
            {
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("629").Text);
            }
        };
        Action<int, string> failCallBack = (x, y) => { UIMsgTips.Show("接收秘境信息失败"); };
        RequestSender.SendMessage(MsgDef.Command.GROUP_SECRET_COMMON, reqMsg, successCallBack, failCallBack);
    }

    public void ChooseMember(bool choice, GroupMemberData member)
    {
        if (CSharpFunctionToLua.Check("GroupSecretInviteLogic", "ChooseMember")) { CSharpFunctionToLua.CallLuaFunction("GroupSecretInviteLogic", "ChooseMember", new object[] { choice, member }); return; }
        // Both branches check Contains first, so selecting the same member again never duplicates
        // it, and deselecting an absent member does nothing.
        if (choice && !viewData.selectedMembers.Contains(member))
        {
            viewData.selectedMembers.Add(member);
        }
        if (!choice && viewData.selectedMembers.Contains(member))
        {
            viewData.selectedMembers.Remove(member);
        }

        FireDataForDetailView();
    }

    public void SelectAll()
    {
        if (CSharpFunctionToLua.Check("GroupSecretInviteLogic", "SelectAll")) { CSharpFunctionToLua.CallLuaFunction("GroupSecretInviteLogic", "SelectAll", new object[0]);  return; }
        // Replaces the selection with the list returned for the current user rather than adding to
        // it.
        viewData.selectedMembers = GroupSecretInviteLogic.Instance.GetGroupMembers();
        FireDataForDetailView();
    }

    public void ClearSelected()
    {
        if (CSharpFunctionToLua.Check("GroupSecretInviteLogic", "ClearSelected")) { CSharpFunctionToLua.CallLuaFunction("GroupSecretInviteLogic", "ClearSelected", new object[0]);  return; }
        viewData.selectedMembers.Clear();
        FireDataForDetailView();
    }

    public void ShowDetailView()
    {
        if (CSharpFunctionToLua.Check("GroupSecretInviteLogic", "ShowDetailView")) { CSharpFunctionToLua.CallLuaFunction("GroupSecretInviteLogic", "ShowDetailView", new object[0]);  return; }
        GroupSecretInviteDetailView.Show(InitDetailView);
    }

    public void InitDetailView(GroupSecretInviteDetailView view)
    {
        if (CSharpFunctionToLua.Check("GroupSecretInviteLogic", "InitDetailView")) { CSharpFunctionToLua.CallLuaFunction("GroupSecretInviteLogic", "InitDetailView", new object[] { view }); return; }
        // Confirming an empty selection shows "630" and keeps the detail view open; otherwise the
        // invite view's summary is refreshed before the detail view closes.
        view.SetSureBtnDelegate(new EventDelegate.Callback(() => {
            if (viewData.selectedMembers.Count == 0)
            {
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("630").Text);
                return;
            }
            GroupSecretInviteLogic.Instance.FireData();
            UIManager.Instance.CloseView(view);
        }));
        view.SetBtnAllDelegate(new EventDelegate.Callback(GroupSecretInviteLogic.Instance.SelectAll));
        view.SetBtnClearDelegate(new EventDelegate.Callback(GroupSecretInviteLogic.Instance.ClearSelected));
        view.SetBtnCloseDelegate(new EventDelegate.Callback(() => {
            UIManager.Instance.CloseView(view);
        }));
        // Fills the newly shown detail view with the current selection right after its buttons are
        // wired.
        GroupSecretInviteLogic.Instance.FireDataForDetailView();
    }
}
