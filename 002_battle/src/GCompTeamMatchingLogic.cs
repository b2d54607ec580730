/*
 * Singleton from SingletonPool that starts and cancels team random matching and opens the matching
 * view. The constructor and the public StartRandomMatch, ShowView, ReqRandomMatching and
 * CancelTeamMatching first ask CSharpFunctionToLua whether a Lua override exists under the same
 * names; if so, they forward their arguments and return without running the C# body. On the C#
 * path, StartRandomMatch calls ReqRandomMatching, which sends a TeamRequest over GC_TEAM, and on
 * success ShowView records the match type and opens the view. The view's close button leads to
 * QuitBox and, when needed, to CancelTeamMatching.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameFramework;
using UIEventSystem;
using groupCompetition;

//组队匹配
public class GCompTeamMatchingLogic
{
    public static GCompTeamMatchingLogic Instance
    {
        get
        {
            return SingletonPool.Get<GCompTeamMatchingLogic>();
        }
    }

    public GCompTeamMatchingLogic()
    {
        // When Lua takes over construction, the TeamMatchCancel listener below is not registered.
        if (CSharpFunctionToLua.Check("GCompTeamMatchingLogic", "GCompTeamMatchingLogic"))
        {
            CSharpFunctionToLua.CallLuaFunction("GCompTeamMatchingLogic", "GCompTeamMatchingLogic", new object[0]);
            return;
        }


        // Any TeamMatchCancel event closes the group matching view, whatever its payload.
        UIEventMgr.Register(GCompEvent.TeamMatchCancel.ToString(), (string a, object b) =>
        {
            TeamMatchCancel();
        });
    }

    //组队匹配取消，关闭界面
    void TeamMatchCancel()
    {
        UIManager.Instance.CloseView(ViewID.GCompGroupMatching);
    }

    /// <summary>
    /// 开启随机匹配
    /// </summary>
    public void StartRandomMatch(List<tagRoleData> embattleList)
    {
        if (CSharpFunctionToLua.Check("GCompTeamMatchingLogic", "StartRandomMatch"))
        {
            CSharpFunctionToLua.CallLuaFunction("GCompTeamMatchingLogic", "StartRandomMatch", new object[] { embattleList });
            return;
        }

        // The view opens only after the server accepts the request.
        ReqRandomMatching(embattleList, () =>
        {
            ShowView(GCompMatchingType.RandomMatch);
        });
    }

    /// <summary>
    /// 显示组队匹配界面
    /// </summary>
    public void ShowView(GCompMatchingType matchingType)
    {
        if (CSharpFunctionToLua.Check("GCompTeamMatchingLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("GCompTeamMatchingLogic", "ShowView", new object[] { matchingType });
            return;
        }

        // Stored before opening because CancelTeamMatching later reads it to choose the cancel
        // request type.
        GCompMatchingMgr.Instance.MatchingType = matchingType;
        GCompTeamMatchingView.ShowView(InitView);
    }

    private void InitView(View view)
    {
        // Returns quietly if the view failed to open.
        if (view == null)
        {
            return;
        }
        GCompTeamMatchingView matchingView = view as GCompTeamMatchingView;
        // Closing goes through QuitBox so that leaving can cancel the match; the data array holds
        // TeamA then TeamB, in that order.
        matchingView.BtnCloseClick(QuitBox);
        matchingView.BtnLeftClick();
        matchingView.InitViewDataAndUpdateView(GetViewData());
    }

    ViewData GetViewData()
    {
        ViewData viewData = new ViewData();
        viewData.data = new object[] { GCompMatchBattleSynDataHolder.Instance.TeamA, GCompMatchBattleSynDataHolder.Instance.TeamB };
        return viewData;
    }

    /// <summary>
    /// 随机匹配
    /// </summary>
    public void ReqRandomMatching(List<tagRoleData> embattleList, Action succ)
    {
        if (CSharpFunctionToLua.Check("GCompTeamMatchingLogic", "ReqRandomMatching"))
        {
            CSharpFunctionToLua.CallLuaFunction("GCompTeamMatchingLogic", "ReqRandomMatching", new object[] { embattleList, succ });
            return;
        }

        TeamRequest teamMsg = new TeamRequest();
        teamMsg.reqType = GCRequestType.StartRandomMatching;
        // Only each role's UUID is sent; an empty list still sends a request with no hero ids.
        for (int i = 0; i < embattleList.Count; i++)
        {
            teamMsg.heroId.Add(embattleList[i].UUID);
        }

        Action<int, int, CommonRsp> rspDelegate =
        (int arg1, int arg2, CommonRsp rsp) =>
        {
            // succ runs only on SUCCESS; any other result shows the server's tip text instead.
            if (rsp.resultType == GCResultType.SUCCESS) { succ(); }
            else
            {
                UIMsgTips.Show(rsp.tips);
            }
        };

        // Transport failures show a generic error message and never call succ.
        Action<int, string> errFunc =
        (int a, string b) => {
            UIMsgTips.Show(GCompUtil.serverError);
        };

        RequestSender.SendMessage<TeamRequest, CommonRsp>
            (MsgDef.Command.GC_TEAM, teamMsg, rspDelegate, errFunc, false);
    }

    //退出匹配
    private void QuitBox()
    {
        // Once the manager is waiting for results, no cancel request is sent and the view just
        // closes; otherwise the confirm box's right button sends a cancel and closes the view on
        // reply.
        if (GCompMatchingMgr.Instance.WaitingResult)
        {
            UIManager.Instance.CloseView(ViewID.GCompGroupMatching);
        }
        else
        {
            UIMsgBox box = UIMsgBox.Show(GCompUtil.quitMatch);
            box.SetRightBtnClickedDelegate((t) =>
            {
                CancelTeamMatching(() =>
                {
                    UIManager.Instance.CloseView(ViewID.GCompGroupMatching);
                });
            });
        }
    }

    /// <summary>
    /// 取消匹配
    /// </summary>
    public void CancelTeamMatching(System.Action anAction)
    {
        if (CSharpFunctionToLua.Check("GCompTeamMatchingLogic", "CancelTeamMatching"))
        {
            CSharpFunctionToLua.CallLuaFunction("GCompTeamMatchingLogic", "CancelTeamMatching", new object[] { anAction });
            return;
        }

        TeamRequest teamMsg = new TeamRequest();

        // RandomMatch sends CancelRandomMatching; any other type sends CancelMatching.
        teamMsg.reqType = GCompMatchingMgr.Instance.MatchingType == GCompMatchingType.RandomMatch ?
            GCRequestType.CancelRandomMatching : GCRequestType.CancelMatching;

        Action<int, int, CommonRsp> rspDelegate =
        (int arg1, int arg2, CommonRsp rsp) =>
        {
            // anAction runs for both successful and failed results, so the view closes either way;
            // on a transport error it is not called and the view stays open.
            if (rsp.resultType == GCResultType.SUCCESS)
            {
                anAction();
            }
            else
            {
                UIMsgTips.Show(rsp.tips);
                anAction();
            }
        };

        Action<int, string> errFunc =
        (int a, string b) => {
            UIMsgTips.Show(GCompUtil.serverError);
        };

        RequestSender.SendMessage<TeamRequest, CommonRsp>
            (MsgDef.Command.GC_TEAM, teamMsg, rspDelegate, errFunc, false);
    }


    /// <summary>
    /// Picks a lineup in fallback order: the mode's own lineup, then the copied lineup, then
    /// GCompUtil's default. An earlier choice is used only if HasEmbattleInfo accepts it.
    /// </summary>
    EmbattlePositionInfo GetRandomMatchPositionInfo()
    {
        EmbattlePositionInfo defaultPositionInfo = null;

        //玩法阵容规则
        defaultPositionInfo = GCompUtil.GetGCompPositionInfo();
        if (GCompUtil.HasEmbattleInfo(defaultPositionInfo))
        {
            return defaultPositionInfo;
        }

        //复制阵容规则
        defaultPositionInfo = GCompUtil.GetCopyEmbattlePositionInfo();
        if (GCompUtil.HasEmbattleInfo(defaultPositionInfo))
        {
            return defaultPositionInfo;
        }

        //最强战力规则
        return GCompUtil.GetDefaultPositionInfo();
    }
}
