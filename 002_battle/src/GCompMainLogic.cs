/*
 * Controls opening the group competition main view and moving from it into the prepare scene.
 * Several public entry points first check for a Lua override and, if one exists, hand the whole
 * call to it. ShowView checks the open level, requests match data from the server and opens the
 * main view only on success. InitView then wires the view's buttons, gives the view a delegate to
 * the shared viewData, registers the view's UpdateView and fires once. The constructor subscribes
 * to match-status changes, so viewData fires again while the main view is showing.
 */
using System;
using GameFramework;
using groupCompetition;

public class GCompMainLogic
{
    /// <summary>
    /// One data object is shared across every opening; MainViewType switches it between the current
    /// match and the last session.
    /// </summary>
    GCompMainViewData viewData = new GCompMainViewData();

    public GCompMainLogic()
    {
        // Registered once for each instance created, and Instance hands out a pooled singleton.
        UIEventSystem.UIEventMgr.Register(GCompEvent.MatchesStatusChange.ToString(), HoderChange);
    }

    public static GCompMainLogic Instance
    {
        get
        {
            return SingletonPool.Get<GCompMainLogic>();
        }
    }

    void HoderChange(string eventType, object arg)
    {
        // Status changes are ignored while the main view is not showing.
        if (UIManager.Instance.IsOnShowing(ViewID.GCompMain))
        {
            viewData.Fire();
        }
    }

    public void ToMainViewInvite()
    {        
        if (CSharpFunctionToLua.Check("GCompMainLogic", "ToMainViewInvite"))
        {
            CSharpFunctionToLua.CallLuaFunction("GCompMainLogic", "ToMainViewInvite");
            return;
        }
        string tips = string.Empty;
        // Unlike ShowView, the invite returns silently when the feature is not open, and the tip
        // text is discarded.
        bool isOpen = OpenLevelLimitHelper.instance.CheckOpenNotOpenTip(eOpenLevelType.GROUP_COMPETITION, out tips);
        if (!isOpen)
        {
            return;
        }      
        // The invite appears only in the main scene and only when the main view isn't already
        // open. Its yes button goes through ShowView, which checks the open level again.
        if (SceneHelper.IsInMainScene() && !UIManager.Instance.IsOnShowing(ViewID.GCompMain))
        {
            UIMsgBox box = UIMsgBox.Show(GCompUtil.toGroupCompetetion, null, eMsgBoxType.MB_YESNO, null, null);
            box.SetRightBtnClickedDelegate((go) =>
            {              
                ShowView();
            });
        }
    }

    public void ShowView()
    {
        if (CSharpFunctionToLua.Check("GCompMainLogic", "ShowView"))
        {
            CSharpFunctionToLua.CallLuaFunction("GCompMainLogic", "ShowView");
            return;
        }
        string tips = string.Empty;
        bool isOpen = OpenLevelLimitHelper.instance.CheckOpenNotOpenTip(eOpenLevelType.GROUP_COMPETITION, out tips);
        if (!isOpen)
        {
            UIMsgTips.Show(tips);
            return;
        }       
        // The view opens only after a successful server response; any other response shows the
        // server's tip instead.
        ReqMatchData(() => {
            viewData.MainViewType = GCompMainViewType.ShowNowMatch;
            GCompMainView.ShowView(InitView); 
        });
    }

    

    public void BackFromPrepareScene()
    {
        if (CSharpFunctionToLua.Check("GCompMainLogic", "BackFromPrepareScene"))
        {
            CSharpFunctionToLua.CallLuaFunction("GCompMainLogic", "BackFromPrepareScene");
            return;
        }
        // Reopens the main view without a server request.
        viewData.MainViewType = GCompMainViewType.ShowNowMatch;
        GCompMainView.ShowView(InitView);
    }

    public void MsgCome(int msgId, Byte[] msgData)
    {
        if (CSharpFunctionToLua.Check("GCompMainLogic", "MsgCome"))
        {
            CSharpFunctionToLua.CallLuaFunction("GCompMainLogic", "MsgCome", msgId, msgData);
            return;
        }
        EventsResult result = ProtobufHelper.DeSerialize<EventsResult>(msgData);

        // The decoded winning group id is broadcast as the event argument.
        UIEventSystem.UIEventMgr.Raise(GCompEvent.TodayMatchFinish.ToString(), result.winGroupId);
    }

    public void ShowLastSessionView()
    {
        if (CSharpFunctionToLua.Check("GCompMainLogic", "ShowLastSessionView"))
        {
            CSharpFunctionToLua.CallLuaFunction("GCompMainLogic", "ShowLastSessionView");
            return;
        }
        viewData.MainViewType = GCompMainViewType.LastSessionMatch;
        GCompMainView.ShowView(InitView);
    }

    void InitView(GameFramework.View view)
    {
        if (view == null)
        {
            return;
        }
        var gCompmainView = view as GCompMainView;
        gCompmainView.BtnCloseClick(null);

        gCompmainView.BtnGuessClick(GCompMatchGuessLogic.Instance.ShowView);
        gCompmainView.BtnRankClick(
            () =>
            { 
                GCompGroupRankLogic.Instance.ShowView(GCompGroupRankType.RankBattle);
            }
        );
        gCompmainView.BtnRewardClick(
            () =>
            {                 
                GCompRewardLogic.Instance.ShowView(GCompRewardType.Score);
            }
        );
        gCompmainView.BtnRuleClick(
            ()=>
            { 
                GCompRuleLogic.Instance.ShowView(GCompRuleViewType.MainRule);
            }
        );
        gCompmainView.BtnToPreSceneClick(ToPreparationScene);             

        gCompmainView.SetViewData(() => { return viewData; });
        // Register builds a new monitor on each opening, so only the latest view's UpdateView is
        // called.
        viewData.Register(gCompmainView.UpdateView);
        // The initial fire draws the view straight away.
        viewData.Fire();
    }

    /// <summary>
    /// Packs the result as [bool, tips] for callers that can't use an out parameter.
    /// </summary>
    public object[] IfCanGoIntoPrepareScene()
    {
        object[] parames = new object[2];
        string tips = string.Empty;
        var result = IfCanGoIntoPrepareScene(out tips);
        parames[0] = result;
        parames[1] = tips;
        
        return parames;
    }

    /// <summary>
    /// Runs its checks in order and returns on the first failure: no group, not started, stage not
    /// Events, event finished, no match of the player's own, then auto-promotion. For example, a
    /// player with a group in the Events stage whose event has finished gets matchFinish.
    /// </summary>
    public bool IfCanGoIntoPrepareScene(out string tips)
    {
        if (!UserGroupDataHolder.Instance.hasGroup())
        {
            tips = GCompUtil.noGroup;
            return false;
        }
        var baseInfo = GCompHolderVisitor.GetBaseInfoSyn();
        if (!baseInfo.IsStart)
        {
            tips = GCompUtil.notStart;
            return false;
        }
        if (baseInfo.CurrentStageType != GCompStageType.Events)
        {
            tips = GCompUtil.stopIntoPrepationScene;
            return false;
        }
        // The earlier check already guarantees the Events stage, so only the Finish status decides
        // this branch.
        if (baseInfo.CurrentStageType == GCompStageType.Events && baseInfo.EventStatus == GCompEventsStatus.Finish)
        {
            tips = GCompUtil.matchFinish;
            return false;
        }

        var matchData = GCompMatchHolder.Instance.GetMyMatch();
        if (matchData == null)
        {
            tips = GCompUtil.noMatch;
            return false;
        }

        if (GCompUtil.IsAutoPromotion(matchData))
        {
            tips = GCompUtil.autoPromotion;
            return false;
        }

        tips = string.Empty;
        return true;
    }

    void ToPreparationScene()
    {        
        string tips = string.Empty;
        // The check runs again on click, since the state may have changed after the button was
        // drawn.
        var result = IfCanGoIntoPrepareScene(out tips);
        if (!result)
        {            
            UIMsgTips.Show(tips);
            return;
        }
        
        System.Action realToPrepareScene = () =>
        {     
            GroupPrepareLogic.Instance.Show();
            GroupPrepareLogic.Instance.ReqLeftPanelMixRankData();
        };
        // The scene opens only inside the callback, after the server accepts entry. Within it,
        // Show runs before the rank-data request.
        GroupPrepareLogic.Instance.SendEnterPrepareArea(realToPrepareScene);
    }

    void ReqMatchData(System.Action succAction) {
        CommonGetDataReqMsg req = new CommonGetDataReqMsg();
        req.reqType = GCRequestType.GetMatchView;

        System.Action<int, int, CommonGetDataRspMsg> responseAction = (int arg1, int arg2, CommonGetDataRspMsg rsp) =>
        {
            if (rsp.rstType == GCResultType.SUCCESS)
            {               
                succAction();
            }
            else
            {
                UIMsgTips.Show(rsp.tipMsg);
            }
        };

        // A transport failure shows a generic server-error tip, whatever arguments come back.
        System.Action<int, string> faliure = (int arg1, string arg2) => { UIMsgTips.Show(GCompUtil.serverError); };
        RequestSender.SendMessage<CommonGetDataReqMsg, CommonGetDataRspMsg>(MsgDef.Command.GCOMPETITION_COMMON_GET_DATA_REQ, req, responseAction, faliure);
    }

    /// <summary>
    /// The icon shows only when the feature is open (checked without a tip), the stage is Events,
    /// and the status is neither None nor Finish.
    /// </summary>
    public bool ShowMainViewIcon()
    {
        bool isOpen = OpenLevelLimitHelper.instance.CheckOpenIsTips(eOpenLevelType.GROUP_COMPETITION, false);
        if (!isOpen)
        {
            return false;
        }

        var baseInfo = GCompBaseInfoHolder.Instance.GetBaseInfo();
        if (baseInfo.CurrentStageType != GCompStageType.Events)
        {
            return false;
        }

        if (baseInfo.EventStatus == GCompEventsStatus.None ||
            baseInfo.EventStatus == GCompEventsStatus.Finish)
        {
            return false;
        }

        return true;
    }

    public void ShowViewFromGroupMain()
    {
        if (CSharpFunctionToLua.Check("GCompMainLogic", "ShowViewFromGroupMain"))
        {
            CSharpFunctionToLua.CallLuaFunction("GCompMainLogic", "ShowViewFromGroupMain");
            return;
        }
        var baseInfo = GCompBaseInfoHolder.Instance.GetBaseInfo();
        // The Selection stage goes to the audition view, and any other stage goes through
        // ShowView.
        if (baseInfo.CurrentStageType == GCompStageType.Selection)
        {
            GCompAuditionLogic.Instance.ShowView();
        }
        else {
            ShowView();
        }
    }
}
