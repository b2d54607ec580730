/*
 * Opens the personal ranking screen for a given match and keeps it in step with the server.
 * ShowView stores the match, requests the list for the stored rank type and opens the view once
 * the reply arrives; InitView then wires the view to viewData. Unlike the group screen, every tab
 * switch sends a new request, and the tab and the list change only when that request succeeds.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using UnityEngine;
using NSGameData;
using groupCompetition;
using MsgDef;

public class GCompPersonalRankLogic
{  
    private GCompPersonalRankViewData viewData = new GCompPersonalRankViewData();
    
    public static GCompPersonalRankLogic Instance
    {
        get { return SingletonPool.Get<GCompPersonalRankLogic>(); }
    }

    // 全部跳转界面
    public void ShowView(GCompMatchData matchData)
    {
        if (CSharpFunctionToLua.Check("GCompPersonalRankLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("GCompPersonalRankLogic", "ShowView", new object[] { matchData });
            return;
        }
        
        // MatchData must be set before the request, because the request reads its TopType.
        // RankType is not reset here, so on this instance the screen opens on the tab selected
        // last, or on the enum's default value the first time.
        viewData.MatchData = matchData;
        ReqRankInfo(delegate
        {
            GCompPersonalRankView.ShowView(new UIActiveEvent(InitView));
        }, viewData.RankType);
    }

    private void InitView(GameFramework.View view)
    {
        if (view == null)
            return;

        GCompPersonalRankView mView = view as GCompPersonalRankView;        
        mView.BtnCloseClick();
        mView.SetViewData(() => { return viewData; });
        mView.ToggleChangeAction(OnToggleChange);

        // Register replaces any earlier monitor, so only this view's UpdateView gets refreshed.
        viewData.Register(mView.UpdateView);
        viewData.Fire();
    }
    
    private void OnToggleChange(GCompPersonalRankType rankType, bool status)
    {        
        // Deselection events are ignored. RankType changes only in the success callback, so a
        // failed request leaves the previous tab's type and list in place.
        if (status)
        {
            Action sucAction = delegate()
            {
                viewData.RankType = rankType;
                viewData.Fire();
            };
            ReqRankInfo(sucAction, rankType);
        }
    }

    
    private void ReqRankInfo(Action succAction, GCompPersonalRankType rankType)
    {
        CommonGetDataReqMsg msg = new CommonGetDataReqMsg();
        // Kill and consecutive-win types get their own request types; RankScore and any other
        // value request the score rank.
        if (rankType == GCompPersonalRankType.RankKill)
        {
            msg.reqType = GCRequestType.GetKillRank;
        }
        else if (rankType == GCompPersonalRankType.RankContinueWin)
        {
            msg.reqType = GCRequestType.GetWinRank;
        }
        else
        {
            msg.reqType = GCRequestType.GetScoreRank;
        }
        ParaForGetRank paraForGetRank = new ParaForGetRank();
        Func<GCompMatchTopType, int> eventsTypeFunc = delegate(GCompMatchTopType topType)
        {
            // Shifts the match type by one, so an enum value of 0 is sent as 1 and a value of 2 is
            // sent as 3.
            return (int) topType + 1;
        };        
        paraForGetRank.eventsType = eventsTypeFunc(viewData.MatchData.TopType);
       
        msg.getRankPara = paraForGetRank;
        Action<int, int, CommonGetDataRspMsg> sucAction = delegate(int arg1, int arg2, CommonGetDataRspMsg rsp)
        {
            // If a reply arrives but reports a non-success result, the server's own tip text is
            // shown and the continuation is skipped, so the view is neither opened nor refreshed.
            if (rsp.rstType == GCResultType.SUCCESS)
            {
                SynServerDataIntoViewData(rsp.rankData, rsp.selfRankData);
                succAction();
            }
            else
            {
                UIMsgTips.Show(rsp.tipMsg);
            }
        };

        Action<int, string> errAction = delegate(int arg1, string arg2) {            
            UIMsgTips.Show(GCompUtil.serverError);
        };      
        RequestSender.SendMessage<CommonGetDataReqMsg, CommonGetDataRspMsg>(Command.GROUP_COMPETITION, 
            msg, sucAction, errAction, false);
    }

    private void SynServerDataIntoViewData(List<GCompRankItem> rankList, GCompRankItem selfRankInfo)
    {
        // Keeps the reply's list object itself, so the insert below changes that same list.
        viewData.RankList = rankList;
        if (selfRankInfo == null)
            return;
        
        // Copies the player's rank from the matching list entry. If the player is not in the list,
        // the rank sent by the server is kept; if the player appears more than once, the last
        // match wins.
        for (int i = 0; i < rankList.Count; i++)
        {
            if (rankList[i].userId.Equals(selfRankInfo.userId))
            {
                selfRankInfo.rank = rankList[i].rank;
            }
        }
        // The player's own entry becomes row 0 and also stays at its ranked position: A, B, me
        // becomes me, A, B, me, with the first entry's rank taken from the list.
        viewData.RankList.Insert(0, selfRankInfo);
    }
}
