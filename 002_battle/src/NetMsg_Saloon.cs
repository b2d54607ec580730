/*
 * Registers the data syncs for saloon players and positions, and sends saloon requests.
 * getCommonReqMsg builds a CommonReqMsg with the request and saloon types. The public Send
 * forwards to the private Send with no failure callback, and that method sends on SALOON_SERVICE.
 * The reply reaches succeCallBack only when resp.success is true and a callback was given.
 * Otherwise the reply is logged in red and its tipMsg is shown.
 */
using System;
using GameFramework;
using saloonService;
using UnityEngine;

public class NetMsg_Saloon
{
	public static void Init()
	{
		// 听令和帮聚义的消息注册
		NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.SaloonPlayerHolder, DataSynHelper.WrapSynFunc<SaloonPlayerHolder>());
        // 听令和消息注册
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.SaloonPosition, DataSynHelper.WrapSynFunc<SaloonPositionHolder>());
    }

    /// <summary>
    /// 获取通用的消息体
    /// </summary>
    /// <returns></returns>
    public static CommonReqMsg getCommonReqMsg(RequestType reqType, SaloonType saloonType)
    {
        CommonReqMsg reqMsg = new CommonReqMsg();
        // 请求类型
        reqMsg.reqType = reqType;
        // 帮聚义类型
        reqMsg.saloonType = saloonType;
        return reqMsg;
    }

    /// <summary>
    /// 发送请求
    /// </summary>
    public static void Send(CommonReqMsg msgToSend, Action<CommonRspMsg> succeCallBack)
    {
        Send(msgToSend, succeCallBack, null);
    }

    /// <summary>
    /// 发送请求
    /// </summary>
    private static void Send(CommonReqMsg msgToSend, Action<CommonRspMsg> succeCallBack, Action<int, string> failedCallBack)
    {
        System.Action<int, int, CommonRspMsg> successCallback = (int arg1, int arg2, CommonRspMsg resp) =>
        {
            // A successful reply sent with a null succeCallBack also falls into the else branch
            // and shows tipMsg.
            if (resp.success && succeCallBack != null)
            {
                succeCallBack(resp);
            }
            else
            {
                Debug.Log(string.Format("<color=red>[NetMsg_Saloon] recieve req error, reqType:{0}, msg:{1}</color>", resp.reqType, resp.tipMsg));
                UIMsgTips.ShowText(resp.tipMsg);
            }
        };
        // 开始请求
        RequestSender.SendMessage<CommonReqMsg, CommonRspMsg>(MsgDef.Command.SALOON_SERVICE, msgToSend, successCallback, failedCallBack, false);
    }
}
