/*
 * Registers the date-type sync holder and sends ActivityCommonReqMsg under REQ_ACTIVITY_DATE.
 * getCommonReqMsg sets only reqType. The public Send overloads both end in the private Send, which
 * unwraps the reply and passes no failure handler.
 */
using System;
using activityDateType;

public class NetMsg_ActivityDateType
{
    public static void Init()
    {
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.K_ACTIVITY_DATE_TYPE, DataSynHelper.WrapSynFunc<ActivityDateTypeItemHolder>());
    }

    #region Send
	
	public static ActivityCommonReqMsg getCommonReqMsg(RequestType reqType)
	{
        ActivityCommonReqMsg msg = new  ActivityCommonReqMsg();
        msg.reqType = reqType;
		return msg;
	}
	
    /// <summary>
    /// Discards the reply object and calls the plain callback only if it is non-null.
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

        // The callback gets the reply only when isSuccess is true and a callback was supplied.
        // Otherwise resp.tipMsg is shown to the player.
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

        RequestSender.SendMessage<ActivityCommonReqMsg, ActivityCommonRspMsg>(MsgDef.Command.REQ_ACTIVITY_DATE,
                                msgToSend, successCallback, failedCallBack);
    }

    #endregion
}
