/*
 * Opens the group ranking screen. ShowView either hands off to a Lua replacement or records the
 * requested tab, asks the server for rank data and opens the view only after the reply has been
 * converted. InitView then wires the view to the shared viewData, whose monitor calls the view's
 * UpdateView on every Fire. Both tabs come from one request, so switching tabs only changes
 * RankType and fires again, with no second round trip.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using UnityEngine;
using NSGameData;
using groupCompetition;
using MsgDef;

public class GCompGroupRankLogic
{
    private GCompGroupRankViewData viewData = new GCompGroupRankViewData();

    public static GCompGroupRankLogic Instance
    {
        get { return SingletonPool.Get<GCompGroupRankLogic>(); }
    }

    // 全部跳转界面
    public void ShowView(GCompGroupRankType rankType)
    {
        // When a Lua replacement is registered for this method, it receives the rank type and the
        // C# path below does not run.
        if (CSharpFunctionToLua.Check("GCompGroupRankLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("GCompGroupRankLogic", "ShowView", new object[] { rankType });
            return;
        }

        viewData.RankType = rankType;
        // The view is opened only from the success callback; on a network error only a tip appears
        // and no view is shown.
        ReqRankData(() =>
        {
            GCompGroupRankView.ShowView(new UIActiveEvent(InitView));
        });         
    }

    //界面初始化
    void InitView(GameFramework.View view)
    {
        if (view == null)
            return;

        GCompGroupRankView mView = view as GCompGroupRankView;
        mView.BtnCloseClick();
        mView.SetViewData(() => { return viewData; });
        mView.SetToggleChangeAction(OnToggleChange);

        // Register creates a fresh monitor, so only the most recent view's UpdateView is notified;
        // Fire then draws the current tab at once.
        viewData.Register(mView.UpdateView);
        viewData.Fire();
    }

    // 切换排名类型界面
    private void OnToggleChange(GCompGroupRankType rankType, bool status)
    {
        // Only the newly selected toggle (status true) is acted on, so the deselection event of
        // the other toggle does nothing; no request is sent because the last reply already filled
        // both lists.
        if (status)
        {
            viewData.RankType = rankType;
            viewData.Fire();
        }
    }
    
    // 请求排名数据
    private void ReqRankData(Action succAction)
    {
        CommonGetDataReqMsg msg = new CommonGetDataReqMsg();
        msg.reqType = GCRequestType.GetGroupScoreRank;
        Action<int, int, CommonGetDataRspMsg> sucAction = delegate(int arg1, int arg2, CommonGetDataRspMsg rsp)
        {
            // Converts the score-rank payload into viewData before running the caller's
            // continuation, so the view sees filled lists when it opens.
            ServerDataToViewData(rsp.groupScoreRankRspData);
            succAction();
        };

        Action<int, string> errAction = delegate(int arg1, string arg2)
        {
            UIMsgTips.Show(GCompUtil.serverError);
        };
        RequestSender.SendMessage<CommonGetDataReqMsg, CommonGetDataRspMsg>(Command.GROUP_COMPETITION, 
            msg, sucAction, errAction, false);
    }

    // 排名服务器数据转换
    private void ServerDataToViewData(GCompGroupScoreRankRspData rspData)
    {
        // 数据总数          
        int totalNum = (int)rspData.totalScoreRankItemCount;

        // 根据名次查找数据
        Func<int, GCompGroupScoreRankItem> groupRankInfo_fun = delegate(int rank)
        {
            // Linear scan for the entry whose ranking equals the requested rank; when no entry
            // matches, the slot gets null.
            for (int i = 0; i < rspData.scoreRankItem.Count; i++)
            {
                if (rspData.scoreRankItem[i].ranking == rank)
                {
                    return rspData.scoreRankItem[i];
                }
            }            
            return null;
        };
        
        // 转换当前公会赛排行列表数据
        List<IGCompGroupRankInfo> rankList = new List<IGCompGroupRankInfo>();  
        // Builds one slot per reported rank count, not per received item: with a count of 5 and
        // items ranked 1, 2 and 4, slots 3 and 5 get a null GroupInfo, which GCompGroupRankBattle
        // draws as a bare rank number. A count of 0 gives an empty list.
        for (int i = 0; i < totalNum; i++)
        {
            GCompGroupRankBattle rankBattle = new GCompGroupRankBattle();                        
            rankBattle.GroupInfo = groupRankInfo_fun(i + 1);    
            rankList.Add(rankBattle);
        }
        viewData.ScoreRankList = rankList;

        // 转换公会冠军列表数据
        List<IGCompGroupRankInfo> championList = new List<IGCompGroupRankInfo>();
        // Walks historyChampion from its end, so the order is reversed: A, B, C becomes C, B, A on
        // screen.
        for (int i = rspData.historyChampion.Count - 1; i >= 0; --i)
        {
            GCompHistoryChampion info = rspData.historyChampion[i];
            GCompGroupRankChampion championRank = new GCompGroupRankChampion();
            championRank.GroupInfo = info;
            championList.Add(championRank);
        }
        viewData.ChampionRankList = championList;
        
    }
}
