/*
 * Drives the screen for accepting an invitation to a secret realm. RequestJoinSecret asks the
 * server for the invited secret's info, stores the returned id in viewData and opens the view.
 * InitView binds the buttons, registers the view's UpdateView with viewData and fires it so the
 * view draws. JoinSecret sends the chosen heroes for the selected slot and fires again to redraw.
 * The instance comes from SingletonPool, so viewData (secret id and selected slot) is shared
 * across these calls. A head click must set SelectedIndex before JoinSecret reads it.
 */
using System.Collections.Generic;
using System;

public class GroupSecretAcceptInviteLogic
{
    /// <summary>
    /// 接收邀请界面数据
    /// </summary>
    private GroupSecretAcceptInviteViewData viewData = new GroupSecretAcceptInviteViewData();

    private static Action<int,string> fgs = null;
    private static Action<int,string> fgt = null;
    
    public static GroupSecretAcceptInviteLogic Instance
    {
        get { return SingletonPool.Get<GroupSecretAcceptInviteLogic>(); }
    }
    

    public void InitView(GroupSecretAcceptInviteView view)
    {
        view.SetBtnClose(() =>
        {
            GameFramework.UIManager.Instance.CloseView(view);
        });
        view.SetHeadIconClick(ShowTeamViewOrJoinSecret);
        // Register creates a new monitor in viewData each time, so only the latest opened view's
        // UpdateView receives later Fire calls.
        viewData.Register(view.UpdateView);
        view.OnEnergyLongPress();
        // Draws once right away; later redraws happen only when FireData is called again.
        FireData();
    }
    


    /// <summary>
    /// 打开接收邀请界面
    /// </summary>
    public void ShowView()
    {
		if (CSharpFunctionToLua.Check("GroupSecretAcceptInviteLogic", "ShowView")) {
			CSharpFunctionToLua.CallLuaFunction("GroupSecretAcceptInviteLogic", "ShowView");
			return;
		}
        GroupSecretAcceptInviteView.Show(InitView);
    }
    
    public void FireData()
    {
		if (CSharpFunctionToLua.Check("GroupSecretAcceptInviteLogic", "FireData")) {
			CSharpFunctionToLua.CallLuaFunction("GroupSecretAcceptInviteLogic", "FireData");
			return;
		}
        // Must follow InitView, which creates the monitor that Fire triggers.
        viewData.Fire();
    }
    


    /// <summary>
    /// 请求加入秘境
    /// </summary>
    /// <param name="secretId">秘境ID</param>
    /// <param name="time">邀请时间，服务器校验，0则重新获取秘境信息</param>
    public void RequestJoinSecret(string secretId, long time = 0)
    {
		if (CSharpFunctionToLua.Check("GroupSecretAcceptInviteLogic", "RequestJoinSecret")) {
			CSharpFunctionToLua.CallLuaFunction("GroupSecretAcceptInviteLogic", "RequestJoinSecret",secretId,time);
			return;
		}
        groupSecret.GroupSecretCommonReqMsg commonReq = new groupSecret.GroupSecretCommonReqMsg();
        commonReq.reqType = groupSecret.RequestType.GET_INVITE_SECRET_INFO;
        groupSecret.GetInviteSecretInfoReqMsg inviteInfoReq = new groupSecret.GetInviteSecretInfoReqMsg();
        inviteInfoReq.id = secretId;
        inviteInfoReq.time = time;
        commonReq.inviteSecretInfoReqMsg = inviteInfoReq;
        Action<int,int, groupSecret.GroupSecretCommonRspMsg> SuccessFun = (arg1, arg2, resp) =>
        {
            // The server tip is shown whether or not the request succeeded.
            if (!string.IsNullOrEmpty(resp.tipMsg))
            {
                UIMsgTips.Show(resp.tipMsg);
            }

            if (resp.isSuccess)
            {               
                // The id from the response is stored, not the requested one. SecretInfo and
                // TeamInfo then look up holder data by this id.
                viewData.SecretId = resp.inviteSecretInfoRspMsg.id;
                // This goes through ShowView, so a Lua override of ShowView also applies here.
                ShowView();
            }
        };
        Action<int,string> FailFun = (arg1, arg2) => UIMsgTips.Show("接收秘境信息失败");
        RequestSender.SendMessage<groupSecret.GroupSecretCommonReqMsg, groupSecret.GroupSecretCommonRspMsg>(MsgDef.Command.SMALL_MAP, commonReq, SuccessFun, FailFun, false);
    }
    

    /// <summary>
    /// 加入秘境
    /// </summary>
    /// <param name="selectedList">英雄列表</param>
    public void JoinSecret(List<tagRoleData> selectedList)
    {
		if (CSharpFunctionToLua.Check("GroupSecretAcceptInviteLogic", "JoinSecret")) {
			CSharpFunctionToLua.CallLuaFunction("GroupSecretAcceptInviteLogic", "JoinSecret",selectedList);
			return;
		}
        groupSecret.GroupSecretCommonReqMsg commonReq = new groupSecret.GroupSecretCommonReqMsg();
        commonReq.reqType = groupSecret.RequestType.JOIN_SECRET_DEFEND;
        groupSecret.JoinSecretDefendReqMsg joinMsg = new groupSecret.JoinSecretDefendReqMsg();
        // The secret id is taken from holder data resolved by viewData.SecretId, so
        // RequestJoinSecret must have set that id first.
        joinMsg.id = viewData.SecretInfo.Id;
        // This is the slot chosen by the last head click in ShowTeamViewOrJoinSecret.
        joinMsg.index = viewData.SelectedIndex;
        // Each selected hero becomes one position entry carrying its UUID and Position, in the
        // list's order.
        for (int i = 0; i < selectedList.Count; i++)
        {
            BattleCommon.BattleHeroPosition battlePos = new BattleCommon.BattleHeroPosition();
            battlePos.heroId = selectedList[i].UUID;
            battlePos.pos = selectedList[i].Position;
            joinMsg.heroId.Add(battlePos);
        }

        commonReq.joinReqMsg = joinMsg;
        Action<int,int, groupSecret.GroupSecretCommonRspMsg> SuccessFun = (arg1, arg2, resp) =>
        {
            if (!string.IsNullOrEmpty(resp.tipMsg))
            {
                UIMsgTips.Show(resp.tipMsg);
            }

            // The view is redrawn after any response, because the success flag is not checked
            // here.
            FireData();            
        };
        Action<int,string> FailFun = (arg1, arg2) => UIMsgTips.Show("接收秘境信息失败");
        RequestSender.SendMessage<groupSecret.GroupSecretCommonReqMsg, groupSecret.GroupSecretCommonRspMsg>(MsgDef.Command.SMALL_MAP, commonReq, SuccessFun, FailFun, false);
    }
    

    private void ShowTeamViewOrJoinSecret(groupSecret.GroupSecretIndex index)
    {
        DefendUserInfoSynData defender = viewData.GetDefenderFromTeamInfo(index);
        // The slot is remembered before branching, so both follow-up views and a later JoinSecret
        // use it.
        viewData.SelectedIndex = index;
        // An empty slot opens invite-team creation to pick heroes; an occupied slot opens the team
        // view for that secret and slot.
        if (defender == null)
        {
            GroupSecretEmBattleHelper.ShowInviteTeamView();
        }
        else
        {
            GroupSecretTeamLogic.Instance.ShowInviteTeamView(viewData.SecretInfo.Id, index);
        }
    }
}
