/*
 * Registers the daily-recharge sync holder and sends ActivityCommonReqMsg under
 * REQ_ACTIVITY_DAILY_RECHARGE. The public Send drops the reply and calls the given callback.
 */
using System;
using activityDailyRecharge;

public class NetMsg_ActivityDailyChargeType
{

    public static void Init()
    {
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.K_ACTIVITY_DAILY_RECHARGE, DataSynHelper.WrapSynFunc<ActivityDailyChargeTypeItemHolder>());
    }

    #region Send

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

    private static void Send(ActivityCommonReqMsg msgToSend, Action<ActivityCommonRspMsg> succeCallBack, Action<int, string> failedCallBack)
    {

        // Reaches the callback only on isSuccess with a non-null callback. Otherwise resp.tipMsg
        // is shown.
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

        RequestSender.SendMessage<ActivityCommonReqMsg, ActivityCommonRspMsg>(MsgDef.Command.REQ_ACTIVITY_DAILY_RECHARGE, msgToSend, successCallback, failedCallBack);
    }

    #endregion
}
