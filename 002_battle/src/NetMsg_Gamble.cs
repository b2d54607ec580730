/*
 * Handles the rogue-gamble protocol. Init registers OnMsgGambleResponseData for the gamble
 * command, and NotifyServer sends a receive request whose success callback refreshes
 * UIGambleDataMgr. Each response that reaches the handler is deserialized and routed first by
 * result type, then by request type. Receive responses refresh the data manager and open the
 * UIGamble view. Start responses refresh the data and redraw a view that is already open, and
 * unexpected values are logged with CheckResponse's summary.
 */
using System;
using GameFramework;
using GambleService;
using MsgDef;
using UnityEngine;
using UnityEngine.EventSystems;
using UIEventSystem;

public class NetMsg_Gamble
{
    #region 协议注册
    public static void Init()
    {
        MessageMonitor.AddMessageEvent((int)Command.BACK_TO_ROOT_COMMAND_ROGUE_GAMBLE, OnMsgGambleResponseData);
    }
    #endregion

    /// <summary>
    /// Reassigned from cancel.DoOnceNull() at the start of every handled response; nothing else in
    /// this class sets it.
    /// </summary>
    static Action cancel;

    /// <summary>
    /// Builds the one-line summary logged by the error branches: the result type, then the request
    /// type or a null marker for the request, then the message id and the payload length, with -1
    /// standing for a null payload.
    /// </summary>
    static string CheckResponse(GambleService.GambleResponse RecvMsg, int nMsgId, byte[] MsgData)
    {
        string Str = null;
        if (RecvMsg != null && RecvMsg.request != null)
        {
            return string.Format("esultType={0},requestType={1},nMsgId={2},MsgData.Length={3}", RecvMsg.resultType,
                                  RecvMsg.request.requestType, nMsgId, MsgData == null ? -1 : MsgData.Length);
        }
        else if (RecvMsg != null)
        {
            return string.Format("esultType={0},request={1},nMsgId={2},MsgData.Length={3}", RecvMsg.resultType,
                                  ObjectExtesion.GenNullStrRep(RecvMsg.request), nMsgId, MsgData == null ? -1 : MsgData.Length);
        }
        return Str.GenNullStrRep().ToString();
    }

    /// <summary>
    /// Sends RECEIVE, NORMAL and CARD request types. Unlike the RECEIVE branch of
    /// OnMsgGambleResponseData, this callback skips UpdatePreviewData and does not open the view.
    /// </summary>
    public static void NotifyServer()
    {
        var request = new GambleRequest();
        request.requestType = EGambleRequestType.ROGUE_GAMBLE_REQUEST_RECEIVE;
        request.gambleType = EGambleType.ROGUE_GAMBLE_TYPE_NORMAL;
        request.lotteryType = ELotteryType.ROGUE_LOTTERY_TYPE_CARD;
        var SuccCallBack = new Action<int, int, GambleResponse>((arg1, arg2, RecvMsg) =>
        {
            UIGambleDataMgr.instance.UpdateGambleData(RecvMsg.gambleData);
            UIGambleDataMgr.instance.UpdateHotPointList(RecvMsg.heroList);
        });
        RequestSender.SendMessage<GambleRequest, GambleResponse>(Command.BACK_TO_ROOT_COMMAND_ROGUE_GAMBLE, request, SuccCallBack, null, true);
    }


    static void OnMsgGambleResponseData(int nMsgId, byte[] MsgData)
    {
        // Runs before deserialization, so it also happens for responses that end in the error
        // branches.
        cancel =cancel.DoOnceNull();
        var RecvMsg = ProtobufHelper.DeSerialize<GambleService.GambleResponse>(MsgData);
        switch (RecvMsg.resultType)
        {
            // 业务失败
            case EGambleResultType.FAIL:
                {
                    UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("83").Text);
                }
                break;
            case EGambleResultType.SUCCESS:
                {
                    // The type of the echoed request decides whether the view is opened or only
                    // refreshed.
                    switch (RecvMsg.request.requestType)
                    {
                        case EGambleRequestType.ROGUE_GAMBLE_REQUEST_RECEIVE:
                            {
                                UIGambleDataMgr.instance.UpdatePreviewData(RecvMsg);
                                UIGambleDataMgr.instance.UpdateGambleData(RecvMsg.gambleData);
                                UIGambleDataMgr.instance.UpdateHotPointList(RecvMsg.heroList);
                                UIGamble.Show();
                            }
                            break;
                        case EGambleRequestType.ROGUE_GAMBLE_REQUEST_START:
                            {
                                UIGambleDataMgr.instance.UpdatePreviewData(RecvMsg);
                                UIGambleDataMgr.instance.UpdateGambleData(RecvMsg.gambleData);
                                UIGambleDataMgr.instance.UpdateHotPointList(RecvMsg.heroList);
                                // The as-cast yields null for any other view type, and the Unity
                                // object check then skips the refresh when no live UIGamble
                                // exists.
                                var view = GameFramework.UIManager.Instance.GetView(ViewID.UIGamble) as UIGamble;
                                if (view)
                                {
                                    view.UpdateGambleData();
                                }
                            }
                            break;
                        default:
                            GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "BUG! requestType not handled,{0}", CheckResponse(RecvMsg, nMsgId, MsgData));
                            UIGamble.ShowCards();
                            break;
                    }
                }
                break;
            // Any other result type is logged, then the cards and the same tip as the FAIL branch
            // are shown.
            default:
                GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "BUG! resultType out of control,{0}", CheckResponse(RecvMsg, nMsgId, MsgData));
                UIGamble.ShowCards();
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("83").Text);
                break;
        }
    }
}
