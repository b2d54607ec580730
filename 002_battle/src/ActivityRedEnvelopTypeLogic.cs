/*
 * Sends the red-envelope take-gift request to the server. On a successful reply it opens the
 * red-packet popup with the item's accumulated gold and refreshes the activity main view. On a
 * failed reply it shows the server's tip text. When a Lua override is registered for this method,
 * the item is handed to Lua and nothing is sent from C#.
 */
using System;
using System.Collections.Generic;

public class ActivityRedEnvelopTypeLogic
{
    public static void GainRedEnvelopeReward(ActivityRedEnvelopeTypeItem item)
    {
        if (CSharpFunctionToLua.Check("ActivityRedEnvelopTypeLogic", "GainRedEnvelopeReward"))
        {
            CSharpFunctionToLua.CallLuaFunction("ActivityRedEnvelopTypeLogic", "GainRedEnvelopeReward",item);
            return;
        }
        activityRedEnvelopeType.ActivityCommonReqMsg req = new activityRedEnvelopeType.ActivityCommonReqMsg();
        req.reqType = activityRedEnvelopeType.RequestType.TAKE_GIFT;
        Action<int, int, activityRedEnvelopeType.ActivityCommonRspMsg> action =
            delegate(int arg1, int arg2, activityRedEnvelopeType.ActivityCommonRspMsg resp)
            {
                if (resp.isSuccess)
                {
                    List<ActivityCfgGoods> rewards = new List<ActivityCfgGoods>();
                    // The gold shown comes from the item's GoldCount as captured when the request
                    // was made, not from the response, which carries only the success flag and
                    // tip.
                    ActivityCfgGoods activityCfgGoods = new ActivityCfgGoods((int)eSpecialItemId.Gold, item.GoldCount);
                    rewards.Add(activityCfgGoods);
                    OpenRedPacketLogic.Instance.Show(rewards);
                    ActivityMainLogic.Instance.UpdateView(); //更新主界面
                }
                else
                {
                    UIMsgTips.Show(resp.tipMsg);
                }
            };
        RequestSender.SendMessage(MsgDef.Command.ACTIVITY_RED_ENVELOPE, req, action);
    }
}
