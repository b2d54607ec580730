/*
 * Sends a take-gift request for one exchange entry and handles the reply. On success it shows the
 * entry's reward in a popup and refreshes the activity main view; otherwise it shows the server's
 * tip text.
 */
using System.Collections.Generic;
using activityExchange;

public class ActivityExchangeTypeLogic
{
    public static void RequestExchane(string actiId, ActivityExchangeTypeSubItem subItem)
    {
        ActivityCommonReqMsg reqMsg = new ActivityCommonReqMsg();
        reqMsg.reqType = RequestType.TAKE_GIFT;
      
        reqMsg.subItemId = subItem.CfgId;
        reqMsg.activityId = actiId;

        System.Action<int, int, ActivityCommonRspMsg> callback = (arg1, arg2, resp) =>
        {
            if (resp.isSuccess)
            {
                List<ActivityCfgGoods> goods=new List<ActivityCfgGoods>();
                // The reward is read again at reply time, so the popup shows any server override
                // present then.
                goods.Add(subItem.Cfg.GetReward(actiId));
                ActivityUtil.ShowRewardListPopUpView(goods, false);
                ActivityMainLogic.Instance.UpdateView();
            }

            else
            {
                UIMsgTips.Show(resp.tipMsg);
            }
        };

        RequestSender.SendMessage<ActivityCommonReqMsg, ActivityCommonRspMsg>(MsgDef.Command.ACTIVITY_SYN_COMMON, reqMsg, callback, null, false);
    }

}
