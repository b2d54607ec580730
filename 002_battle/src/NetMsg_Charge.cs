/*
 * Sends charge-service requests and wires up charge notifications. Init registers the charge-info
 * data sync and runs the charge handler's success path on each ChargeNotify push. Callers build a
 * request with getCommonReqMsg and pass it to the public Send, which wraps a plain success action
 * for the private Send overload.
 */
using chargeProto;
using Common;
using MsgDef;
using System;

public class NetMsg_Charge
{
	/// <summary>
	/// 实际充值后回调,通知到服务器 充值到账
	/// </summary>
	static private Action<int, byte[]> onChargeToAccountData;

	public static void Init()
	{
		NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.eSyT_ChargeInfo, ChargeInfoHolder.Instance.Syn);
		MessageMonitor.AddMessageEvent((int)MsgDef.Command.ChargeNotify, (p1, p2) => BaseChargeHandler.Instance.DoChargeSuccess());
	}

	static public chargeProto.ChargeServiceCommonReqMsg getCommonReqMsg(RequestType reqType)
	{
		var reqMsg = new ChargeServiceCommonReqMsg();
		reqMsg.reqType = reqType;
		return reqMsg;
	}

	static public void Send(chargeProto.ChargeServiceCommonReqMsg msgToSend, Action succeCallBack)
	{
		Action<int, string> onFailHandler = null;
		Action<chargeProto.ChargeServiceCommonRspMsg> onSuccHandler = obj =>
		{
            if (succeCallBack != null)
            {
                succeCallBack();
            }
		};
		NetMsg_Charge.Send(msgToSend, onSuccHandler);
	}

	static private void Send(chargeProto.ChargeServiceCommonReqMsg msgToSend, Action<chargeProto.ChargeServiceCommonRspMsg> succeCallBack)
	{
		Action<int, string> failCallBack = null;
		Action<int, int, chargeProto.ChargeServiceCommonRspMsg> responseHandler = (arg1, arg2, resp) =>
			{
				// A reply with isSuccess false shows the reply's tip text. So does a successful
				// reply when no callback was given.
				if (resp.isSuccess && succeCallBack != null)
				{
					succeCallBack(resp);
				}
				else
				{
					UIMsgTips.Show(resp.tipMsg);
				}
			};
        // Passes null as the failure callback, so all handling written here sits in
        // responseHandler.
        RequestSender.SendMessage<chargeProto.ChargeServiceCommonReqMsg, chargeProto.ChargeServiceCommonRspMsg>(Command.ChargeService, msgToSend, responseHandler, failCallBack, false);
	}
}
