/*
 * Drives the client side of building a group competition team: it creates or joins a team, sends
 * ready, kick, lineup, match and leave requests, and reacts to pushed team status changes. Every
 * public method first asks CSharpFunctionToLua whether a Lua version is registered and, if so,
 * hands its arguments over and returns without running the C# body. The creation view gets its
 * data through the shared viewData object; InitView registers the view's UpdateView with it, and
 * later Fire calls repaint the view. The WasKick flag on viewData holds a kick that arrives while
 * the view is closed until the view next updates.
 */
using System.Collections.Generic;
using GameFramework;
using LitJson;
using NSGameData;
using groupCompetition;
using UIEventSystem;
using UnityEngine;

public class GCompTeamCreationLogic
{
    /// <summary>
    /// Shared with the view through the getter set in InitView; it reads team and online lists from
    /// their holders on each access, so it keeps no copy of them.
    /// </summary>
    GCompTeamCreationViewData viewData = new GCompTeamCreationViewData();

    public static GCompTeamCreationLogic Instance
    {
        get
        {
            return SingletonPool.Get<GCompTeamCreationLogic>();
        }
    }

    /// <summary>
    /// Handles a pushed team status change. Only StartMatch, Kicked and CancelMatch are acted on;
    /// any other status is decoded and ignored. StartMatch opens the matching view here, which is
    /// how members who never call StartTeamMatch reach it.
    /// </summary>
    public void MsgCome(int msgId,byte[] msgData)//队伍信息改变的推送
    {
        if (CSharpFunctionToLua.Check("GCompTeamCreationLogic", "MsgCome"))
        {
            CSharpFunctionToLua.CallLuaFunction("GCompTeamCreationLogic", "MsgCome", new object[] { msgId, msgData });
            return;
        }
        groupCompetition.TeamStatusChange statusChange = ProtobufHelper.DeSerialize<groupCompetition.TeamStatusChange>(msgData);
        if(statusChange.status == TeamStatusType.StartMatch)
        {
            GCompTeamMatchingLogic.Instance.ShowView(GCompMatchingType.TeamMatch);
        }
        else if(statusChange.status == TeamStatusType.Kicked)
        {
            KickMsgRece();
        }
        else if(statusChange.status == TeamStatusType.CancelMatch)
        {
            // Cancel is only broadcast as a UI event, for whatever listens to TeamMatchCancel.
            UIEventMgr.Raise(GCompEvent.TeamMatchCancel.ToString(),null);
        }
    }

    /// <summary>
    /// Opens the creation view, creating a team first when the player has none; in that case the
    /// view opens only after the create request succeeds, and a failed create leaves it closed with
    /// a tip.
    /// </summary>
    public void ShowView()
    {
        if (CSharpFunctionToLua.Check("GCompTeamCreationLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("GCompTeamCreationLogic", "ShowView", new object[0]);
            return;
        }
        if (HasTeam())
        {
            GCompTeamCreationView.ShowView(InitView);
        }
        else
        {
            CreateTeam(()=>{
                GCompTeamCreationView.ShowView(InitView);
            });
        }
    }

    /// <summary>
    /// Wires a newly shown view to this logic: close quits the team, the main button matches or
    /// toggles ready, and the view pulls viewData through a getter. Register replaces any earlier
    /// monitor, so only this view's UpdateView is notified, and the final Fire paints it once with
    /// current data.
    /// </summary>
    private void InitView(View view)
    {
        if (view == null)
        {
            return;
        }
        GCompTeamCreationView creationView = view as GCompTeamCreationView;
        creationView.BtnCloseClick(QuitTeam);
        creationView.BtnMatchClick(ToMatchOrSendReady);
        creationView.SetViewData(()=>{
            return viewData;
        });
        viewData.Register(creationView.UpdateView);
        viewData.Fire();
    }

    /// <summary>
    /// The single main button starts matching for the leader and toggles the player's own ready
    /// state for every other member; the request handlers here do not repaint the view.
    /// </summary>
    private void ToMatchOrSendReady()
    {
        if (viewData.IsLeader())
        {
            ToMatch();
        }
        else
        {
            GCompTeamInfo teamInfo = viewData.GetMyInfo();
            if (teamInfo.IsReady)
            {
                ReqCancelReady();
            }
            else
            {
                ReqReady();
            }
        }
    }

    /// <summary>
    /// Only the leader gets here. CanMatch fills tips with the reason when the team has fewer than
    /// three members or a member is not ready, and that reason is shown instead of sending the
    /// request.
    /// </summary>
    private void ToMatch()
    {
        string tips = string.Empty;
        if (viewData.CanMatch(out tips))
        {
            StartTeamMatch(()=>{
                GCompTeamMatchingLogic.Instance.ShowView(GCompMatchingType.TeamMatch);
            });
        }
        else
        {
            UIMsgTips.Show(tips);
        }
    }

    /// <summary>
    /// On failure the server's tip is shown only when it is non-empty; nothing is shown on success,
    /// and no fail action is passed.
    /// </summary>
    private void ReqCancelReady()
    {
        TeamStatusRequest request = new TeamStatusRequest();
        request.reqType = GCRequestType.CancelTeamReady;
        System.Action<int, int, CommonRsp> recvAction = (arg1, arg2, rsp) =>
        {
            if (rsp.resultType != GCResultType.SUCCESS)
            {
                if (!string.IsNullOrEmpty(rsp.tips))
                {
                    UIMsgTips.Show(rsp.tips);
                }
            }
        };
        RequestSender.SendMessage(MsgDef.Command.eComand_TeamChange, request, recvAction);
    }

    /// <summary>
    /// Same shape as ReqCancelReady, but asks the server to mark this member ready.
    /// </summary>
    private void ReqReady()
    {
        TeamStatusRequest request = new TeamStatusRequest();
        request.reqType = GCRequestType.SetTeamReady;
        System.Action<int, int, CommonRsp> recvAction = (arg1, arg2, rsp) =>
        {
            if (rsp.resultType != GCResultType.SUCCESS)
            {
                if (!string.IsNullOrEmpty(rsp.tips))
                {
                    UIMsgTips.Show(rsp.tips);
                }
            }
        };
        RequestSender.SendMessage(MsgDef.Command.eComand_TeamChange, request, recvAction);
    }

    /// <summary>
    /// Asks for confirmation first; only the right button sends LeaveTeam, and the view closes on
    /// any response, whatever its result.
    /// </summary>
    private void QuitTeam()
    {
        UIMsgBox box = UIMsgBox.Show(GCompUtil.quitTeam, string.Empty, eMsgBoxType.MB_YESNO, null, null);
        box.SetRightBtnClickedDelegate((GameObject a) => {
            TeamStatusRequest request = new TeamStatusRequest();
            request.reqType = GCRequestType.LeaveTeam;
            System.Action<int, int, CommonRsp> recvAction = (arg1, arg2, rsp) =>
            {
                UIManager.Instance.CloseView(ViewID.GCompCreateTeam);
            };
            RequestSender.SendMessage(MsgDef.Command.eComand_TeamChange, request, recvAction);
        });
    }

    /// <summary>
    /// Creates a team carrying the player's heroes. On success succAction runs; a server refusal
    /// shows its tip and a transport failure shows the generic server error, and succAction does
    /// not run in either case.
    /// </summary>
    public void CreateTeam(System.Action succAction)
    {
        if (CSharpFunctionToLua.Check("GCompTeamCreationLogic", "CreateTeam"))
        {
            CSharpFunctionToLua.CallLuaFunction("GCompTeamCreationLogic", "CreateTeam", new object[] { succAction });
            return;
        }
        TeamRequest request = new TeamRequest();
        request.reqType = GCRequestType.CreateTeam;
        // Hero ids are sent in PosList order, one per position.
        EmbattlePositionInfo positionInfo = GetCreateTeamPositionInfo();
        for(int i = 0;i < positionInfo.PosList.Count;i++)
        {
            request.heroId.Add(positionInfo.PosList[i].HeroId);
        }
        System.Action<int, int, CommonRsp> recvAction = (arg1, arg2, rsp) =>
        {
            if (rsp.resultType == GCResultType.SUCCESS)
            {
                succAction();
            }
            else
            {
                UIMsgTips.Show(rsp.tips);
            }
        };
        System.Action<int, string> failAction = (a, b) =>
        {
            UIMsgTips.Show(GCompUtil.serverError);
        };
        RequestSender.SendMessage(MsgDef.Command.eComand_TeamRequest, request, recvAction, failAction);
    }

    /// <summary>
    /// Picks the lineup for a new team: the competition's own formation if it has entries, else the
    /// copied formation, else the default one.
    /// </summary>
    private EmbattlePositionInfo GetCreateTeamPositionInfo()
    {
        EmbattlePositionInfo positionInfo = null;
        positionInfo = GCompUtil.GetGCompPositionInfo();
        if (GCompUtil.HasEmbattleInfo(positionInfo))
        {
            return positionInfo;
        }
        positionInfo = GCompUtil.GetCopyEmbattlePositionInfo();
        if (GCompUtil.HasEmbattleInfo(positionInfo))
        {
            return positionInfo;
        }
        return GCompUtil.GetDefaultPositionInfo();
    }

    /// <summary>
    /// Invites an online player by user id; the outcome is only reported as a tip.
    /// </summary>
    public void InviteTeam(GCompOnlineMemberSyn onlineMember)
    {
        if (CSharpFunctionToLua.Check("GCompTeamCreationLogic", "InviteTeam"))
        {
            CSharpFunctionToLua.CallLuaFunction("GCompTeamCreationLogic", "InviteTeam", new object[] { onlineMember });
            return;
        }
        TeamMemberRequest request = new TeamMemberRequest();
        request.reqType = GCRequestType.InviteMember;
        request.targetUserId = onlineMember.UserId;
        System.Action<int, int, CommonRsp> recvAction = (arg1, arg2, rsp) =>
        {
            if (rsp.resultType == GCResultType.SUCCESS)
            {
                UIMsgTips.Show(GCompUtil.inviteSucc);
            }
            else
            {
                UIMsgTips.Show(rsp.tips);
            }
        };
        System.Action<int,string> failAction = (arg1,arg2) =>
        {
            UIMsgTips.Show(GCompUtil.serverError);
        };
        RequestSender.SendMessage(MsgDef.Command.eComand_TeamMember, request, recvAction,failAction,true);
    }

    /// <summary>
    /// Joins the invited team with a lineup chosen by the same fallback as
    /// GetCreateTeamPositionInfo. On success it calls ShowView, which runs its HasTeam check again
    /// before opening the view.
    /// </summary>
    public void AcceptTeam(TeamInvitation invitation)
    {
        if (CSharpFunctionToLua.Check("GCompTeamCreationLogic", "AcceptTeam"))
        {
            CSharpFunctionToLua.CallLuaFunction("GCompTeamCreationLogic", "AcceptTeam", new object[] { invitation });
            return;
        }
        JoinTeamReq request = new JoinTeamReq();
        request.teamId = invitation.teamId;
        EmbattlePositionInfo positionInfo = GCompUtil.GetGCompPositionInfo();
        if (!GCompUtil.HasEmbattleInfo(positionInfo))
        {
            positionInfo = GCompUtil.GetCopyEmbattlePositionInfo();
        }
        if (!GCompUtil.HasEmbattleInfo(positionInfo))
        {
            positionInfo = GCompUtil.GetDefaultPositionInfo();
        }
        for(int i = 0;i < positionInfo.PosList.Count;i++)
        {
            request.heroId.Add(positionInfo.PosList[i].HeroId);
        }
        // This command answers with CommonRspMsg, whose fields are rstType and tipMsg rather than
        // resultType and tips.
        System.Action<int, int, CommonRspMsg> recvAction = (arg1, arg2, rsp) =>
        {
            if(rsp.rstType == GCResultType.SUCCESS)
            {
                ShowView();
            }
            else
            {
                UIMsgTips.Show(rsp.tipMsg);
            }
        };
        System.Action<int, string> failAction = (a, b) =>
        {
            UIMsgTips.Show(GCompUtil.serverError);
        };
        RequestSender.SendMessage(MsgDef.Command.eComand_JoinTeam, request, recvAction, failAction);
    }

    /// <summary>
    /// A team exists only when the holder returns a non-empty list; null and empty both count as no
    /// team.
    /// </summary>
    public bool HasTeam()
    {
        if (CSharpFunctionToLua.Check("GCompTeamCreationLogic", "HasTeam"))
        {
            object result = CSharpFunctionToLua.CallLuaFunction("GCompTeamCreationLogic", "HasTeam", new object[0]);
            return (bool)CSharpFunctionToLua.ConvertReturnValue(result, "bool");
        }
        if (viewData.TeamInfo == null)
        {
            return false;
        }
        if (viewData.TeamInfo.Count == 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// HasTeam is checked first so that a player without a team is never reported as leader.
    /// </summary>
    public bool IsLeader()
    {
        if (CSharpFunctionToLua.Check("GCompTeamCreationLogic", "IsLeader"))
        {
            object result = CSharpFunctionToLua.CallLuaFunction("GCompTeamCreationLogic", "IsLeader", new object[0]);
            return (bool)CSharpFunctionToLua.ConvertReturnValue(result, "bool");
        }
        if (!HasTeam())
        {
            return false;
        }
        return viewData.IsLeader();
    }

    /// <summary>
    /// Repaints only while the creation view is showing, since Fire relies on the monitor that
    /// InitView registers.
    /// </summary>
    public void TeamStatusChange(int msgId,byte[] datas)
    {
        if (CSharpFunctionToLua.Check("GCompTeamCreationLogic", "TeamStatusChange"))
        {
            CSharpFunctionToLua.CallLuaFunction("GCompTeamCreationLogic", "TeamStatusChange", new object[] { msgId, datas });
            return;
        }
        if (UIManager.Instance.IsOnShowing(ViewID.GCompCreateTeam))
        {
            viewData.Fire();
        }
    }

    /// <summary>
    /// Sends the team's new lineup, one UUID per role in list order. A player flagged as kicked
    /// sends nothing, and the empty handler means the response is not used.
    /// </summary>
    public void ReqTeamEmbattleChange(List<tagRoleData> embattleList)
    {
        if (CSharpFunctionToLua.Check("GCompTeamCreationLogic", "ReqTeamEmbattleChange"))
        {
            CSharpFunctionToLua.CallLuaFunction("GCompTeamCreationLogic", "ReqTeamEmbattleChange", new object[] { embattleList });
            return;
        }
        if(viewData.WasKick)
        {
            return;
        }
        TeamRequest request = new TeamRequest();
        request.reqType = GCRequestType.AdjustTeamMember;
        for (int i = 0; i < embattleList.Count; i++)
        {
            request.heroId.Add(embattleList[i].UUID);
        }
        System.Action<int, int, CommonRspMsg> recvAction = (arg1, arg2, rsp) =>
        {
        };
        RequestSender.SendMessage(MsgDef.Command.eComand_TeamRequest, request, recvAction);
    }

    /// <summary>
    /// Asks the server to start team matching; succAction runs only on a SUCCESS result.
    /// </summary>
    public void StartTeamMatch(System.Action succAction)
    {
        if (CSharpFunctionToLua.Check("GCompTeamCreationLogic", "StartTeamMatch"))
        {
            CSharpFunctionToLua.CallLuaFunction("GCompTeamCreationLogic", "StartTeamMatch", new object[] { succAction });
            return;
        }
        TeamStatusRequest request = new TeamStatusRequest();
        request.reqType = GCRequestType.StartMatching;
        System.Action<int, int, CommonRsp> recvAction = (arg1, arg2, rsp) =>
        {
            if (rsp.resultType == GCResultType.SUCCESS)
            {
                succAction();
            }
            else
            {
                UIMsgTips.Show(rsp.tips);
            }
        };
        System.Action<int, string> failAction = (a, b) =>
        {
            UIMsgTips.Show(GCompUtil.serverError);
        };
        RequestSender.SendMessage(MsgDef.Command.eComand_TeamChange, request, recvAction, failAction);
    }

    /// <summary>
    /// Asks the server to remove the given member. Success needs no action here; a refusal shows
    /// the server's tip and a transport failure the generic server error.
    /// </summary>
    public void ReqKickMember(GCompTeamInfo teamInfo)
    {
        if (CSharpFunctionToLua.Check("GCompTeamCreationLogic", "ReqKickMember"))
        {
            CSharpFunctionToLua.CallLuaFunction("GCompTeamCreationLogic", "ReqKickMember", new object[] { teamInfo });
            return;
        }
        TeamMemberRequest request = new TeamMemberRequest();
        request.reqType = GCRequestType.KickMember;
        request.targetUserId = teamInfo.UserId;
        System.Action<int, int, CommonRsp> recvAction = (arg1, arg2, rsp) =>
        {
            if (rsp.resultType == GCResultType.SUCCESS)
            {
                
            }
            else
            {
                UIMsgTips.Show(rsp.tips);
            }
        };
        System.Action<int, string> failAction = (a, b) =>
        {
            UIMsgTips.Show(GCompUtil.serverError);
        };
        RequestSender.SendMessage(MsgDef.Command.eComand_TeamMember, request, recvAction, failAction);
    }

    /// <summary>
    /// If the creation view is open, the player is told at once and the view closes on OK.
    /// Otherwise the flag is set so the next UpdateView shows the same notice, and
    /// ReqTeamEmbattleChange sends nothing meanwhile.
    /// </summary>
    private void KickMsgRece()
    {
        if (UIManager.Instance.IsOnShowing(ViewID.GCompCreateTeam))
        {
            UIMsgBox.FuncDelegate funcDelegate = a => {
                UIManager.Instance.CloseView(ViewID.GCompCreateTeam);
            };
            UIMsgBox box = UIMsgBox.Show(GCompUtil.kickByTeam,string.Empty,eMsgBoxType.MB_OK,funcDelegate);
        }
        else
        {
            viewData.WasKick = true;
        }
    }
}
