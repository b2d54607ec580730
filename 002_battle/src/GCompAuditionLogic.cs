/*
 * Loads the group competition audition ranking from the server and opens its ranking view.
 * ShowView first gives a registered Lua override the chance to take over, then checks that the
 * feature is unlocked. It sends a selection-data request and copies the reply into the single
 * viewData instance this logic object keeps. Only after a successful reply does it open
 * GCompAuditionView. InitView then wires the buttons, hands the view a getter for that same
 * viewData, and registers the view's UpdateView so that Fire redraws it.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using groupCompetition;
using UnityEngine;
using UnityEngine.UI;

// 小组赛-小组排行榜逻辑
public class GCompAuditionLogic
{
    public static GCompAuditionLogic Instance
    {
        get { return SingletonPool.Get<GCompAuditionLogic>(); }
    }

    public void ShowView()
    {
        // When Lua has registered its own ShowView, the call is handed to it and none of the C#
        // path below runs.
        if (CSharpFunctionToLua.Check("GCompAuditionLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("GCompAuditionLogic", "ShowView", new object[0]);
            return;
        }

        string tips = string.Empty;
        if (!OpenLevelLimitHelper.instance.CheckOpenNotOpenTip(eOpenLevelType.GROUP_COMPETITION, out tips))
        {
            UIMsgTips.Show(tips);
            return;
        }

		// The view is opened only from the success branch of the request, so it never shows before
		// viewData has been filled.
		ReqAuditonRank(delegate()
		{
			GCompAuditionView.ShowView(InitView);
		});
    }

    /// <summary>
    /// Kept for the life of this logic object and reused on every open, so any field the next reply
    /// does not overwrite keeps its old value.
    /// </summary>
    GCompAuditionViewData viewData = new GCompAuditionViewData();

	private void InitView(View view)
	{
		if (view == null)
		{
			return;
		}

        GCompAuditionView auditionView = view as GCompAuditionView;
        // Passing null means the close button only closes the view, with no extra callback.
        auditionView.BtnCloseClick(null);

        auditionView.BtnRuleClick(delegate()
        {
            GCompRuleLogic.Instance.ShowView(GCompRuleViewType.AuditionRule);
        });

        auditionView.BtnPreChampionClick(delegate()
        {
            GCompGroupRankLogic.Instance.ShowView(GCompGroupRankType.RankHistoryChampion);
        });

        auditionView.BtnLastSessionClick(delegate()
        {
            ShowLastSessionData();
        });

        // The view reads data through this getter on each update, so it always sees this object's
        // current viewData rather than a copy.
        auditionView.SetViewData(delegate()
		{
			return viewData;
		});

		// Register builds a new monitor on every open, so only the view from the latest open is
		// bound to Fire.
		viewData.Register(auditionView.UpdateView);

		viewData.Fire();
    }

    private void ShowLastSessionData()
    {
        // Uses data already held by GCompAuditionHolder; no request is sent here.
        GCompAuditionSyn auditionSyn = GCompAuditionHolder.Instance.GetAuditionSyn();
        if (auditionSyn.LastMatches == null || auditionSyn.LastMatches.Count == 0)
        {
            UIMsgTips.Show(GCompUtil.noLastSessionData);
            return;
        }

        GCompMainLogic.Instance.ShowLastSessionView();
    }

    private void ReqAuditonRank(Action ShowViewAction)
    {
        CommonGetDataReqMsg reqMessage = new CommonGetDataReqMsg();
        reqMessage.reqType = GCRequestType.GetSelectionData;

        Action<int, int, CommonGetDataRspMsg> responseAction = delegate(int arg1, int arg2, CommonGetDataRspMsg rsp)
        {
            // A success result with null selectionData is treated like a failure and shows the
            // server's tip instead of opening the view.
            if (rsp.rstType == GCResultType.SUCCESS && rsp.selectionData != null)
            {
                PushServerDataIntoViewData(rsp.selectionData);
                ShowViewAction();
            }
            else
            {
                UIMsgTips.Show(rsp.tipMsg);
            }
        };

        Action<int, string> error = delegate(int arg1, string arg2)
        {
            UIMsgTips.Show(GCompUtil.serverError);
        };

        RequestSender.SendMessage<CommonGetDataReqMsg, CommonGetDataRspMsg>(
            MsgDef.Command.GROUPCOMPETITION_COMMON_GETDATA,
            reqMessage,
            responseAction,
            error);
    }

    /// <summary>
    /// Maps each server ranking entry, plus the player's own group, into GCompGroupInfo, filling
    /// only name, fighting power, up count and ranking.
    /// </summary>
    private void PushServerDataIntoViewData(SelectionRspData rspData)
    {
        List<GCompGroupInfo> rankGrouplist = new List<GCompGroupInfo>();
        for (int i = 0; i < rspData.rankings.Count; i++)
        {
            SelectionGroupData tempData = rspData.rankings[i];
            GCompGroupInfo rankGroupInfo = new GCompGroupInfo(string.Empty
                                                , tempData.name
                                                , string.Empty
                                                , string.Empty
                                                , string.Empty
                                                , 0
                                                , tempData.fighting
                                                , 0
                                                , tempData.upNum
                                                , tempData.ranking);
            rankGrouplist.Add(rankGroupInfo);
        }
        viewData.RankGroupList = rankGrouplist;

        // When the reply has no own-group data, MyGroupInfo is left as it was, either the default
        // instance or the value from an earlier reply.
        if (rspData.ownGroupData != null)
        {
            GCompGroupInfo ownGroupInfo = new GCompGroupInfo(string.Empty
                                                             , rspData.ownGroupData.name
                                                             , string.Empty
                                                             , string.Empty
                                                             , string.Empty
                                                             , 0
                                                             , rspData.ownGroupData.fighting
                                                             , 0
                                                             , rspData.ownGroupData.upNum
                                                             , rspData.ownGroupData.ranking);
            viewData.MyGroupInfo = ownGroupInfo;
        }

        // The stamp difference is divided by 1000 to give whole seconds, e.g. an end time
        // 3,725,000 ahead of server time gives CD 3725.
        int CD = (int)((rspData.selectionEndTime - TimeUtil.GetServerTime()) / 1000);
        //已经到时间了
        viewData.AuditionEndCd = CD <= 0 ? 0 : CD;
        // The end date comes from the raw stamp, independent of the clamped countdown.
        viewData.AuditionEndDate = TimeUtil.GetDateByStamp(rspData.selectionEndTime);
    }
}
