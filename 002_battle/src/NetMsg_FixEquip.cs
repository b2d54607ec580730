/*
 * Registers data sync for two fixed-equip types and sends CommonReqMsg requests on
 * MSG_FIX_EQUIP_REQ. A request is built with getCommonReqMsg and sent through a public Send
 * overload. Both overloads route to the private one, which passes no failure callback. The success
 * callback runs only when the response reports isSuccess and a callback exists; otherwise the
 * response's tip message is logged and shown.
 */
using UnityEngine;
using DataSyn;
using System;
using NSGameData;
using fixEquip;


//固定属性强化/洗练
public class NetMsg_FixEquip
{
    public static void Init()
    {
        NetMsg_Data_Syn.AddDataSyn(eSynType.SYN_FIX_NORM_EQUIP, DataSynHelper.WrapSynFunc<FixNormEquipDataItemHolder>());
        NetMsg_Data_Syn.AddDataSyn(eSynType.SYN_FIX_EXP_EQUIP, DataSynHelper.WrapSynFunc<FixExpEquipDataItemHolder>());
    }

    public static CommonReqMsg getCommonReqMsg(fixEquip.RequestType reqType)
    {
        CommonReqMsg reqMsg = new CommonReqMsg();
        reqMsg.reqType = reqType;

        return reqMsg;
    }

    /// <summary>
    /// Wraps a parameterless callback; the wrapper ignores the response and skips the call when the
    /// callback is null.
    /// </summary>
    public static void Send(CommonReqMsg msgToSend, System.Action succeCallBack)
    {
        System.Action<CommonRspMsg> msgAction = (CommonRspMsg obj) =>
        {
            if (succeCallBack != null)
            {
                succeCallBack();
            }
        };

        Send(msgToSend, msgAction, null);
    }

    public static void Send(CommonReqMsg msgToSend, System.Action<CommonRspMsg> succeCallBack)
    {
        Send(msgToSend, succeCallBack, null);
    }

    private static void Send(CommonReqMsg msgToSend, System.Action<CommonRspMsg> succeCallBack, System.Action<int, string> failedCallBack)
    {
        // Runs for every response the server answers, so a response whose isSuccess is false is
        // handled here as an error tip.
        System.Action<int, int, CommonRspMsg> reqSucced = (arg1, arg2, resp) =>
        {
            if (resp.isSuccess && succeCallBack != null)
            {
                succeCallBack(resp);
            }
            else
            {

                Debug.Log(string.Format("<color=red>[NetMsg_FixEquip] recieve req error, reqType:{0}, msg:{1}</color>", resp.reqType, resp.tipMsg));
                UIMsgTips.ShowText(resp.tipMsg);
            }
        };

        RequestSender.SendMessage<CommonReqMsg, CommonRspMsg>(
            (MsgDef.Command.MSG_FIX_EQUIP_REQ),
            msgToSend, reqSucced, failedCallBack);
    }
}
