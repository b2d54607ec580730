/*
 * Registers the retrieve-reward sync holder and sends RETRIEVE requests under
 * REQ_ACTIVITY_RETRIEVE_REWARD. SendMessage fills the activity id and reward type, then goes
 * through the private Send.
 */
using System;
using activityRetrieveType;

public class NetMsg_ActivityRetrieveReward
{
    public static void Init()
    {
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.K_ACTIVITY_RETRIEVE_REWARD, DataSynHelper.WrapSynFunc<ActivityRetrieveRewardDataHolder>());
    }

    public static void SendMessage(string cfgID, RetrieveRewardType type, Action succeCallBack)
    {
        ActivityCommonReqMsg requestMsg = new ActivityCommonReqMsg();
        requestMsg.reqType = RequestType.RETRIEVE;
        requestMsg.activityId = cfgID;
        // The RetrieveRewardType enum goes on the wire as its underlying int value.
        requestMsg.type = ((int)type);

        Action<ActivityCommonRspMsg> successCallback = obj =>
        {
            if (succeCallBack != null)
            {
                succeCallBack();
            }
        };
        Send(requestMsg, successCallback);
    }

    private static void Send(ActivityCommonReqMsg msgToSend, Action<ActivityCommonRspMsg> succeCallBack)
    {

        // The callback runs only on isSuccess with a callback present. Any other reply shows
        // resp.tipMsg.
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
        RequestSender.SendMessage<ActivityCommonReqMsg, ActivityCommonRspMsg>(MsgDef.Command.REQ_ACTIVITY_RETRIEVE_REWARD, msgToSend, successCallback);
    }
}
