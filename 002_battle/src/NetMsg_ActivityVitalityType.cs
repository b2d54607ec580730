/*
 * Registers the vitality sync holder and sends ActivityCommonReqMsg under REQ_ACTIVITY_VITALITY.
 * getCommonReqMsg sets only reqType. Both public Send overloads end in the private Send, which
 * unwraps the reply, shows its tip text when not delivered, and passes no failure handler.
 */
using System;
using activityVitalityType;

public class NetMsg_ActivityVitalityType
{
    public static void Init()
    {
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.K_ACTIVITY_VITALITY_TYPE, DataSynHelper.WrapSynFunc<ActivityVitalityTypeItemHolder>());
    }

    #region Send

	public static ActivityCommonReqMsg getCommonReqMsg(RequestType reqType)
	{
        ActivityCommonReqMsg msg = new ActivityCommonReqMsg();
        msg.reqType = reqType;
		return msg;
	}
	
    /// <summary>
    /// Drops the reply object and calls the plain callback only if it is non-null.
    /// </summary>
    public static void Send(ActivityCommonReqMsg msgToSend, Action succeCallBack)
    {
        Action<int, string> failedCallBack = null;
        Action<ActivityCommonRspMsg> successCallback = obj =>
        {
            if (succeCallBack != null)
            {
                succeCallBack();
            }
        };
        Send(msgToSend, successCallback, failedCallBack);
    }

    public static void Send(ActivityCommonReqMsg msgToSend, Action<ActivityCommonRspMsg> succeCallBack)
    {
        Action<int, string> failedCallBack = null;
        Send(msgToSend, succeCallBack, failedCallBack);
    }
    private static void Send(ActivityCommonReqMsg msgToSend, Action<ActivityCommonRspMsg> succeCallBack, Action<int, string> failedCallBack)
    {

        // Delivers the reply only when isSuccess is true and a callback exists. Otherwise
        // resp.tipMsg is shown.
        Action<int, int, ActivityCommonRspMsg> successCallback = (arg1, arg2, resp) =>
        {
            if (resp.isSuccess && succeCallBack != null)
            {
                succeCallBack(resp);
            }
            else
            {
                UIMsgTips.Show(resp.tipMsg);
            }
        };

        RequestSender.SendMessage<ActivityCommonReqMsg, ActivityCommonRspMsg>(MsgDef.Command.REQ_ACTIVITY_VITALITY,
                                msgToSend, successCallback, failedCallBack);
    }

    #endregion
}
