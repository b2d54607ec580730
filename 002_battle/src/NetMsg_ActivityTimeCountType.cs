/*
 * Registers the time-count sync holder and sends ActivityCommonReqMsg under
 * REQ_ACTIVITY_TIME_COUNT. getCommonReqMsg sets only reqType. Both public Send overloads pass a
 * null failure handler to the private Send, which unwraps the reply and shows its tip text when
 * the reply is not delivered.
 */
using System;
using activityTimeCountType;

public class NetMsg_ActivityTimeCountType
{
    public static void Init()
    {
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.K_ACTIVITY_TIMECOUNT_TYPE, DataSynHelper.WrapSynFunc<ActivityTimeCountTypeItemHolder>());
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
		
        // Delivers the reply only when isSuccess is true and a callback was given. Otherwise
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

        RequestSender.SendMessage<ActivityCommonReqMsg, ActivityCommonRspMsg>(MsgDef.Command.REQ_ACTIVITY_TIME_COUNT,
                                msgToSend, successCallback, failedCallBack);
    }

    #endregion



}
