/*
 * Opens the live or playback page for a group competition match. ShowView stores the match in a
 * shared view-data object and asks the server for live or playback data. The view opens only on a
 * SUCCESS reply. InitView then wires the close and rank buttons and registers the view to redraw
 * whenever the view data fires. Closing first tells the server the player has left the live page,
 * and the view closes only if that request succeeds.
 */
using GameFramework;
using groupCompetition;
using ProtoBuf;
using System;
using UnityEngine;


public class GCompLivePlaybackLogic
{
    GCompLivePlaybackViewData viewData = new GCompLivePlaybackViewData();
    TimerInfo timerInfo;

    public static GCompLivePlaybackLogic Instance
    {
        get
        {
            return SingletonPool.Get<GCompLivePlaybackLogic>();
        }
    }

    /// <summary>
    /// The match is stored before the request is sent, so the rank button and the view getter read
    /// this match once the view opens. A failed reply shows the server's tip and never opens the
    /// view.
    /// </summary>
    public void ShowView(GCompMatchData matchData)
    {
        if (CSharpFunctionToLua.Check("GCompLivePlaybackLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("GCompLivePlaybackLogic", "ShowView", new object[] { matchData });
            return;
        } 
        this.viewData.MatchData = matchData;
        ReqLiveOrPlaybackData(matchData, ()=> {
            GCompLivePlaybackView.ShowView(new UIActiveEvent(this.InitView));
        });
    }

    private void InitView(View view)
    {
        if (null == view)
            return;

        var viewScript = view as GCompLivePlaybackView;

        // Closing is gated on the server acknowledging LeaveLivePage. If that request fails, the
        // tip is shown and the view stays open.
        EventDelegate.Callback closeFunc = () =>
        {
            ReqCancelMsgSyn(() => {
                UIManager.Instance.CloseView(ViewID.GCompLivePlayback);
            });
        };
        viewScript.BtnCloseClick(closeFunc);

        viewScript.BtnRankClick(() =>
        {
            GCompPersonalRankLogic.Instance.ShowView(viewData.MatchData);
        });

        // The view receives a getter instead of a copy, so it always reads the singleton's current
        // viewData.
        viewScript.SetViewData(()=> {
            return viewData;
        });

        // Registering UpdateView before Fire makes the first Fire draw the view at once with the
        // data already stored.
        viewData.Register(viewScript.UpdateView);
        viewData.Fire();
    }


    #region CsMsg
    private void ReqLiveOrPlaybackData(GCompMatchData matchData, Action Succ)
    {
        var req = new CommonGetDataReqMsg();
        var para = new ParaForLiveMsg();
        para.matchId = (uint)matchData.MatchId;
        // Sends the time of the newest message already held for this match, which lets the server
        // reply from that point.
        para.latestTime = (ulong)GCompFightingRecordHolder.Instance.GetLastMsgDate(matchData.MatchId);
        req.livePara = para;

        // A finished match asks for a playback; any other status asks for live messages.
        if(matchData.CurStatus == GCompEventsStatus.Finish)
        {
            req.reqType = GCRequestType.PlaybackMsg;
        }
        else
        {
            req.reqType = GCRequestType.LiveMsg;
        }

        Action<int, int, CommonGetDataRspMsg> rspFunc = (arg1, arg2, rsp) =>
        {
            if (rsp.rstType == GCResultType.SUCCESS)
            {
                Succ();
            }
            else
            {
                UIMsgTips.Show(rsp.tipMsg);
            }
        };

        RequestSender.SendMessage<CommonGetDataReqMsg, CommonGetDataRspMsg>((MsgDef.Command)CSProtocol.ProtoCommand.CPCmdGCCommonGetData, req, rspFunc);
    }

    /// <summary>
    /// Sends only the request type with no match parameters, on the same command used to fetch live
    /// data.
    /// </summary>
    private void ReqCancelMsgSyn(Action succ)
    {
        var req = new CommonGetDataReqMsg();
        req.reqType = GCRequestType.LeaveLivePage;

        Action<int, int, CommonGetDataRspMsg> rspFunc = (arg1, arg2, rsp) =>
        {
            if (rsp.rstType == GCResultType.SUCCESS)
            {
                succ();
            }
            else
            {
                UIMsgTips.Show(rsp.tipMsg);
            }
        };

        RequestSender.SendMessage<CommonGetDataReqMsg, CommonGetDataRspMsg>((MsgDef.Command)CSProtocol.ProtoCommand.CPCmdGCCommonGetData, req, rspFunc);
    }
    #endregion

}
