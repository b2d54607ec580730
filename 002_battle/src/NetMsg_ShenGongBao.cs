/*
 * Builds and sends requests for the activity protocol aliased as ProtoCountdown on the
 * EVIL_BAO_HAS_ARRIVAL command, and registers ShenGongBaoHolder for its data sync. Callers make a
 * request with getCommonReqMsg and pass it to the public Send, which wraps a parameterless
 * callback for the private overload.
 */
using System;
using UnityEngine;
using GameFramework;
using ProtoCountdown = activityEvilBaoArrive;

public class NetMsg_ShenGongBao
{
	public static void Init()
	{
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.EVIL_BAO_HAS_ARRIV, DataSynHelper.WrapSynFunc<ShenGongBaoHolder>());
	}

    public static ProtoCountdown.ActivityCommonReqMsg getCommonReqMsg(ProtoCountdown.RequestType reqType)
    {
        var request = new ProtoCountdown.ActivityCommonReqMsg();
        request.reqType = reqType;
        return request;
    }

    public static void Send(ProtoCountdown.ActivityCommonReqMsg msgToSend, Action succeCallBack)
    {
        Action<ProtoCountdown.ActivityCommonRspMsg> successResponse = (obj) =>
            {
                if(succeCallBack != null)
                    succeCallBack();
            };

        // No failure callback is given, so transport errors are left to RequestSender.
        Send(msgToSend, successResponse, null);
    }

    /// <summary>
    /// A response with isSuccess set calls the callback; otherwise, or when no callback was given,
    /// the server's tipMsg is shown.
    /// </summary>
    static void Send(ProtoCountdown.ActivityCommonReqMsg msgToSend, Action< ProtoCountdown.ActivityCommonRspMsg> succeCallBack, Action<int, string> failedCallBack)
    {
        Action<int, int, ProtoCountdown.ActivityCommonRspMsg> sucessResponse = (arg1, arg2, resp)=>
            {
                if(resp.isSuccess && succeCallBack != null)
                {
                    succeCallBack(resp);
                }
                else
                {
                    UIMsgTips.Show(resp.tipMsg);
                }
            };

        RequestSender.SendMessage<ProtoCountdown.ActivityCommonReqMsg, ProtoCountdown.ActivityCommonRspMsg>(MsgDef.Command.EVIL_BAO_HAS_ARRIVAL, msgToSend, sucessResponse, failedCallBack);
    }
}
