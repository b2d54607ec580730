/*
 * Registers the data sync for the charge-rank activity and sends charge-rank range requests.
 * RequestRechargeRank sends the request type and the rank range on ACTIVITY_CHARGE_RANK. Its
 * callback passes the reply's items and the player's own rank to action only when the reply has
 * isSuccess set. A failed reply shows a message box with the type and the server tip instead. A
 * null reply does nothing, and no failure callback is given.
 */
using System;
using System.Collections.Generic;
using GameFramework;
using LitJson;
using NSGameData;
using UnityEngine;

public class NetMsg_RechargeRank
{
    public static void init()
    {
        // 充值
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.activityChargeRank, DataSynHelper.WrapSynFunc<ActivityChargeRankItemHolder>());

    }

    /// <summary>
    /// 请求充值排行榜
    /// </summary>
    public static void RequestRechargeRank(System.Action<List<activityChargeRank.RankItem>, int> action, activityChargeRank.RequestType type, int fromRank, int toRank)
    {
        activityChargeRank.ActivityCommonReqMsg msgToSend = new activityChargeRank.ActivityCommonReqMsg();
        msgToSend.reqType = type;
        msgToSend.fromRank = fromRank;
        // fromRank and toRank go out exactly as passed; nothing here checks their order or range.
        msgToSend.toRank = toRank;
        System.Action<int, int, activityChargeRank.ActivityCommonRspMsg> successCallback = delegate (int cmd, int seqID, activityChargeRank.ActivityCommonRspMsg arg3)
        {
            string logStr = string.Format("RequestRechargeRank request success,cmd={0},seqID={1},response={2}", cmd, seqID, arg3);
            GameDebug.LogWithFormat(GameDebug.Color.red, logStr);
            if (arg3 != null)
            {
                if (arg3.isSuccess)
                {
                    List<activityChargeRank.RankItem> items = arg3.items;
                    int myRank = arg3.selfRank;
                    // action receives the rank items first and then selfRank, the player's own
                    // rank.
                    action(items, myRank);
                }
                else
                {
                    UIMsgBox.Show("请求排行榜失败！type:" + type + ",Msg" + arg3.tipMsg, "!@#$%^&*()");
                }
            }
        };
        System.Action<int, string> failCallback = null;
        RequestSender.SendMessage<activityChargeRank.ActivityCommonReqMsg, activityChargeRank.ActivityCommonRspMsg>(MsgDef.Command.ACTIVITY_CHARGE_RANK, msgToSend, successCallback, failCallback);
    }
}
