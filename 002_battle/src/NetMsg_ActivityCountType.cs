/*
 * Links activity data to the server. Init registers six sync types with NetMsg_Data_Syn, each
 * mapped to its holder's function wrapped by DataSynHelper. The Send overloads post an
 * ActivityCommonReqMsg under REQ_ACTIVITY_COUNT through RequestSender. getCommonReqMsg builds a
 * request with only reqType set, which callers fill in and pass to Send. Both public overloads go
 * through the private three-argument Send, which unwraps the reply and passes a null failure
 * handler.
 */
using System;
using activity;

public class NetMsg_ActivityCountType
{
    public static void Init()
    {
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.K_ACTIVITY_COUNT_TYPE, DataSynHelper.WrapSynFunc<ActivityCountTypeItemHolder>());
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.K_ACTIVITY_TIMECARD_TYPE, DataSynHelper.WrapSynFunc<ActivityTimecardTypeItemHolder>());
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.K_ACTIVITY_DAILY_TYPE, DataSynHelper.WrapSynFunc<ActivityDailyTypeItemHolder>());
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.K_ACTIVITY_EXCHANGE_TYPE, DataSynHelper.WrapSynFunc<ActivityExchangeTypeItemHolder>());
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.K_MODIFY_DATA_TYPE, DataSynHelper.WrapSynFunc<ActivityModifyDataHolder>());
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.K_ACTIVITY_RANK_TYPE, DataSynHelper.WrapSynFunc<ActivityRankTypeItemHolder>());

    }

	
	#region Send
	
	public static ActivityCommonReqMsg getCommonReqMsg(RequestType reqType)
	{
        ActivityCommonReqMsg msg = new  ActivityCommonReqMsg();
        msg.reqType = reqType;
		return msg;
	}
        
    /// <summary>
    /// Adapts a parameterless callback: the reply object is dropped, and the callback runs only if
    /// it is non-null.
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
		
        // The callback runs only when isSuccess is true and a callback was given. Any other reply
        // shows resp.tipMsg.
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

        RequestSender.SendMessage<ActivityCommonReqMsg, ActivityCommonRspMsg>(MsgDef.Command.REQ_ACTIVITY_COUNT,
                                msgToSend, successCallback, failedCallBack);
    }

    #endregion
   

}
