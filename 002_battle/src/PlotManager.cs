using System.Collections.Generic;

/// <summary>
/// Runs the actions of a plot chain through the plot step handlers, and sends queued trigger cues
/// to the server.
/// </summary>
internal static class PlotManager
{
    /// <summary>
    /// Sends the cues in one request; the reply carries nothing to apply.
    /// </summary>
    public static void TriggleSever(List<king_proto.GuideRequestVo> guides)
    {
        king_proto.GuideRequest req = new king_proto.GuideRequest();
        req.guides.AddRange(guides);
        RequestSender.SendMessage<king_proto.GuideRequest, king_proto.GuideResponse>(MsgDef.Command.GUIDE_TRIGGER_REQUEST, req, (cmd, seqID, resp) => { }, null, true);
    }

    public static void Action_MoveCamera(PlotMoveCameraAction action)
    {
        Run(action);
    }

    public static void Action_TweenCamera(PlotTweenCameraAction action)
    {
        Run(action);
    }

    public static void Action_CameraAnimation(PlotCameraAnimationAction action)
    {
        Run(action);
    }

    public static void Action_Explain(PlotExplainAction action)
    {
        Run(action);
    }

    public static void Action_PopupSay(PlotPopupSayAction action)
    {
        Run(action);
    }

    public static void Action_BattleSay(PlotBattleSayAction action)
    {
        Run(action);
    }

    public static void Action_PlayFx(PlotFxAction action)
    {
        Run(action);
    }

    public static void Action_AssistEnter(PlotAssistEnterAction action)
    {
        Run(action);
    }

    private static void Run(PlotActionLine action)
    {
        PlotEventContainer.Instance.ExecuteCommond(action.Cfg);
    }
}
