/*
 * Registers the daily-discount sync holder and sends a BUY_ITEM request carrying the activity and
 * sub-item ids under REQ_ACTIVITY_DAILY_DISCOUNT.
 */
using System;
using activityDailyDiscountType;
public class NetMsg_ActivityDailyDiscountType
{

    public static void Init()
    {
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.K_ACTIVITY_DAILY_DISCOUNT, DataSynHelper.WrapSynFunc<ActivityDailyDiscountTypeItemHolder>());
    }

    public static void BuyItem(string actiId,string subId,Action succCallback)
    {
        ActivityCommonReqMsg req = new ActivityCommonReqMsg();
        req.reqType = RequestType.BUY_ITEM;
        req.activityId = actiId;
        req.subItemId = subId;

        Action<int, int, ActivityCommonRspMsg> successCallback = (arg1, arg2, resp) =>
        {
            // succCallback is called with no null check, so callers must pass one. A failed reply
            // shows resp.tipMsg.
            if (resp.isSuccess)
            {
                succCallback();
            }
            else
            {
                UIMsgTips.Show(resp.tipMsg);
            }
        };
        RequestSender.SendMessage<ActivityCommonReqMsg, ActivityCommonRspMsg>(MsgDef.Command.REQ_ACTIVITY_DAILY_DISCOUNT, req, successCallback);
    }
}
