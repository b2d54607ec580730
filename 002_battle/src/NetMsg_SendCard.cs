/*
 * Registers the data sync for friend month-card info and sends the request for that info on
 * WEB_CHARGE_SERVICE. SendGetFriendList builds a ChargeServiceCommonReqMsg of type
 * GetFriendMonthCardInfo and passes it to Send. Send calls the caller's action with no arguments
 * when isSuccess is set, and otherwise shows the reply's tipMsg. No failure callback is given for
 * transport errors.
 */
using System;
using GameFramework;
using LitJson;
using NSGameData;
using UnityEngine;

public class NetMsg_SendCard
{
    #region 可调用方法
    public static void Init()
    {
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.FriendMonthCardInfos, DataSynHelper.WrapSynFunc<FriendMonthCardInfoHolder>());
    }

    /// <summary>
    /// 发送请求好友享受到的月卡好友列表
    /// </summary>
    public static void SendGetFriendList(System.Action action)
    {
        chargeProto.ChargeServiceCommonReqMsg msgToSend = new chargeProto.ChargeServiceCommonReqMsg();
        msgToSend.reqType = chargeProto.RequestType.GetFriendMonthCardInfo;
        Send(msgToSend, action);
    }

    #endregion


    #region 私有方法
    /// <summary>
    /// 发送子领取月卡好友加成基础信息的消息
    /// </summary>
    private static void Send(chargeProto.ChargeServiceCommonReqMsg msgToSend, System.Action succeCallBack)
    {
        System.Action<int, string> OnFailed = null;
        System.Action<int, int, chargeProto.ChargeServiceCommonRspMsg> OnSuccess =
                (int arg1, int arg2, chargeProto.ChargeServiceCommonRspMsg resp) =>
                {
                    // Of the reply, only isSuccess and tipMsg are read; no data is passed on to
                    // the action. A null action with a successful reply falls into the tip branch.
                    if (resp.isSuccess && succeCallBack != null)
                    {
                        succeCallBack();
                    }
                    else
                    {
                       UIMsgTips.Show(resp.tipMsg);
                    }
                };
        RequestSender.SendMessage<chargeProto.ChargeServiceCommonReqMsg, chargeProto.ChargeServiceCommonRspMsg>
			(MsgDef.Command.WEB_CHARGE_SERVICE, msgToSend, OnSuccess, OnFailed, false);
    }
    #endregion
}
