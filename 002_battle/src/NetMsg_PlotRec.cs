/*
 * Fetches saved plot progress from the server at most once per logged-in user and hands it to
 * PlotPlayMgr. UserID records whose progress has already been requested; a logout event or a
 * failed request sets it back to null so the next GetProgress sends again.
 */
using System;
using UnityEngine;
using static Main;
using NSGameData;
using UIEventSystem;

public static class NetMsg_PlotRec
{
    private static string UserID;
    
    static NetMsg_PlotRec()
    {
    }
    
    public static void Init()
    {
        var name = GameMainEvent.OnLogout.ToString();

        // The handler checks the event name again, so it clears UserID only for the logout event.
        UIEventMgr.Register(name, (arg1, arg2) => {
            if (arg1.Equals(GameMainEvent.OnLogout.ToString()))
            {
                UserID = null;
            }
        });
    }

    public static void SetProgress(PlotView.PlotResponse response)
    {
        // A null response is ignored.
        if (null == response)
        {
            return;
        }
        GameDebug.LogWithFormat(GameDebug.Color.red, "PlotService SetProgress={0}", response);
        PlotPlayMgr.instance.LoadPlotFromServer(response.savedProgress);
    }
    
    /// <summary>
    /// Skips the network and completes at once when this user's progress was already requested.
    /// </summary>
    public static void GetProgress(Action onFinished)
    {
        if (UserID != null && UserID.Equals(GameData.MainRole.UserId))
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "NetMsg_PlotRec skip request");
            onFinished.DoOnceNull();
            return;
        }

        // Set before the reply arrives; a failed fetch clears it, so the next call retries.
        UserID = GameData.MainRole.UserId;
        
        GetVerifyProgress(onFinished);
    }

    /// <summary>
    /// Sends the request whatever UserID holds; on success a non-null response is loaded, and both
    /// the success and the failure paths end by calling DoOnceNull on onFinished.
    /// </summary>
    public static void GetVerifyProgress(Action onFinished)
    {
        GameDebug.LogWithFormat(GameDebug.Color.red, "NetMsg_PlotRec send request");
        var nextAct = onFinished;

        PlotView.PlotRequest req = new PlotView.PlotRequest();
        req.requestType = PlotView.PlotRequest.PlotRequestType.FETCH_LATEST_PROGRESS;
        
        RequestSender.SendMessage<PlotView.PlotRequest, PlotView.PlotResponse>(MsgDef.Command.PLOT_PROGRESS_REQUEST, req, (cmd, seqID, arg3) =>
        {
            GameDebug.LogWithFormat(GameDebug.Color.red,
                "PlotRequest success,cmd={0},seqID={1},response={2}", cmd, seqID, arg3);
            
            if (arg3 != null)
            {
                PlotPlayMgr.instance.LoadPlotFromServer(arg3.savedProgress);
            }
            
            nextAct = nextAct.DoOnceNull();
        }, (code, msg) =>
        {
            GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "failed to get plot progress records! code={0},msg={1}", code, msg);
            UserID = null;
            nextAct = nextAct.DoOnceNull();
        }, false);
    }
}
