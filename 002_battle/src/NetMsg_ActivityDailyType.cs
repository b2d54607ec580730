/*
 * Sends ActivityCommonReqMsg under REQ_ACTIVITY_DAILY and registers no sync handler.
 * getCommonReqMsg sets only reqType. Both public Send overloads pass a null failure handler to the
 * private Send, which unwraps the reply.
 */
using System;
using activityDailyType;

public class NetMsg_ActivityDailyType
{

	#region Send
	
	public static ActivityCommonReqMsg getCommonReqMsg(RequestType reqType)
	{
        ActivityCommonReqMsg msg = new  ActivityCommonReqMsg();
        msg.reqType = reqType;
		return msg;
	}
	
    /// <summary>
    /// Wraps the parameterless callback, dropping the reply and skipping the call when the callback
    /// is null.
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

        // The callback gets the reply only when isSuccess is true and a callback exists. Every
        // other reply shows resp.tipMsg.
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

        RequestSender.SendMessage<ActivityCommonReqMsg, ActivityCommonRspMsg>(MsgDef.Command.REQ_ACTIVITY_DAILY,
                                msgToSend, successCallback, failedCallBack);
    }

    #endregion


    

}
