/*
 * Drives personal matchmaking in the group competition. StartPersonalMatching sends the chosen
 * heroes' UUIDs in a team request. Only on a success result does it open the matching view, which
 * first records the personal match mode in GCompMatchingMgr. The view receives both teams from
 * GCompMatchBattleSynDataHolder, and its close button asks for confirmation before sending a
 * cancel request and then closing. Every public entry point first checks for a Lua override of the
 * same name and, if there is one, hands the call over with its arguments.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using groupCompetition;

//小组赛-个人匹配逻辑
public class GCompPersonalMatchingLogic
{
    public static GCompPersonalMatchingLogic Instance
    {
        get { return SingletonPool.Get<GCompPersonalMatchingLogic>(); }
    }

    public void ShowView()
    {
        if (CSharpFunctionToLua.Check("GCompPersonalMatchingLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("GCompPersonalMatchingLogic", "ShowView", new object[0]);
            return;
        }

		GCompMatchingMgr.Instance.MatchingType = GCompMatchingType.PersonalMatch;
        GCompPersonalMatchingView.ShowView(InitView);
    }

    public void StartPersonalMatching(List<tagRoleData> embattleList)
    {
        if (CSharpFunctionToLua.Check("GCompPersonalMatchingLogic", "StartPersonalMatching"))
        {
            CSharpFunctionToLua.CallLuaFunction("GCompPersonalMatchingLogic", "StartPersonalMatching", new object[] { embattleList });
            return;
        }

		PersonalMatching(embattleList, delegate()
		{
			ShowView();
		});
    }

    private void InitView(View view)
    {
        if (view == null)
        {
            return;
        }

        GCompPersonalMatchingView pesView = view as GCompPersonalMatchingView;

        // Closing does not close directly; it goes through the confirm box and the cancel request
        // in QuitBox.
        pesView.BtnCloseClick(new EventDelegate.Callback(QuitBox));
        pesView.InitViewDataAndUpdateView(GetViewData());
    }

    private ViewData GetViewData()
    {
        var viewData = new ViewData();
        // The view receives an object array of length 2: TeamA at index 0 and TeamB at index 1,
        // and it must read the slots in that order.
        viewData.data = new object[2];
        ((object[])viewData.data)[0] = GCompMatchBattleSynDataHolder.Instance.TeamA;
        ((object[])viewData.data)[1] = GCompMatchBattleSynDataHolder.Instance.TeamB;
        return viewData;
    }

    private void QuitBox()
    {
        UIMsgBox msgBox = UIMsgBox.Show(GCompUtil.quitMatch, string.Empty, eMsgBoxType.MB_YESNO, null, null);
        // Only the right-hand button of the yes/no box cancels matching; the other button just
        // dismisses the box.
        msgBox.SetRightBtnClickedDelegate(delegate(UnityEngine.GameObject a)
        {
            CancelPersonalMatching(delegate()
            {
				// The view is closed only after the server answers the cancel request, so a
				// transport error leaves it open.
				UIManager.Instance.CloseView(ViewID.GCompPersonalMatching);
            });
        });
    }

    public void PersonalMatching(List<tagRoleData> embattleList
                                 , Action succ)
    {
        if (CSharpFunctionToLua.Check("GCompPersonalMatchingLogic", "PersonalMatching"))
        {
            CSharpFunctionToLua.CallLuaFunction("GCompPersonalMatchingLogic", "PersonalMatching", new object[] { embattleList, succ });
            return;
        }

        TeamRequest reqMessage = new TeamRequest();
        reqMessage.reqType = GCRequestType.PersonalMatching;

        // Hero order in the request follows embattleList; an empty list sends a request with no
        // heroes.
        for (int i = 0; i < embattleList.Count; i++)
        {
            reqMessage.heroId.Add(embattleList[i].UUID);
        }

        Action<int, int, CommonRsp> responseAction = delegate(int arg1, int arg2, CommonRsp rsp)
        {
            if (rsp.resultType == GCResultType.SUCCESS)
            {
                // Only a success result runs the callback; any other result shows the server's tip
                // and the matching view is not opened.
                succ();
            }
            else
            {
                UIMsgTips.Show(rsp.tips);
            }
        };

        Action<int, string> errorAction = delegate(int a, string b)
        {
            UIMsgTips.Show(GCompUtil.serverError);
        };

        RequestSender.SendMessage<TeamRequest, CommonRsp>(
            MsgDef.Command.GROUPCOMPETITION_TEAM,
            reqMessage,
            responseAction,
            errorAction);
    }

    public void CancelPersonalMatching(Action succ)
    {
        if (CSharpFunctionToLua.Check("GCompPersonalMatchingLogic", "CancelPersonalMatching"))
        {
            CSharpFunctionToLua.CallLuaFunction("GCompPersonalMatchingLogic", "CancelPersonalMatching", new object[] { succ });
            return;
        }

        TeamRequest reqMessage = new TeamRequest();
        reqMessage.reqType = GCRequestType.PersonalCancelMatching;

        // Any reply runs the callback whatever its result type; only a transport error shows the
        // error tip.
        Action<int, int, CommonRsp> responseAction = delegate(int arg1, int arg2, CommonRsp rsp)
        {
            succ();
        };

        Action<int, string> errorAction = delegate(int a, string b)
        {
            UIMsgTips.Show(GCompUtil.serverError);
        };

        RequestSender.SendMessage<TeamRequest, CommonRsp>(
            MsgDef.Command.GROUPCOMPETITION_TEAM,
            reqMessage,
            responseAction,
            errorAction);
    }
}
