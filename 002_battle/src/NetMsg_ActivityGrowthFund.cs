/*
 * Handles the growth fund. Init registers its sync holder and listens for pushed RSP_GROWTH_FUND
 * messages. Three request methods send buy, gift and reward requests under REQ_GROWTH_FUND through
 * one private SendMessage. A pushed success and a successful buy reply both copy the bought count
 * into ActivityGrowthFundHolder. The push also refreshes ActivityMainLogic.
 */
using DataSyn;
using growthFund;
using MsgDef;
using System;
using UnityEngine;

public class NetMsg_ActivityGrowthFund
{
    public static void Init()
    {
        NetMsg_Data_Syn.AddDataSyn(eSynType.K_ACTIVITY_GROWTH_FUND, DataSynHelper.WrapSynFunc<ActivityGrowthFundHolder>());
        MessageMonitor.AddMessageEvent((int)Command.RSP_GROWTH_FUND, OnMsgGrowthFundData);
    }

    public static void OnMsgGrowthFundData(int nMsgId, byte[] MsgData)
    {
        // Pushed payloads are deserialized here. Result types other than SUCCESS are ignored.
        GrowthFundResponse msgInfo = ProtobufHelper.DeSerialize<GrowthFundResponse>(MsgData);
        if (EGrowthFundResultType.SUCCESS == msgInfo.resultType)
        {
            // Logs the text of config entry "79", formatted with the bought count as its first
            // argument.
            GameDebug.Log(string.Format(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("79").Text, msgInfo.boughtCount));
            ActivityGrowthFundHolder.Instance.SetBoughtCount((int)msgInfo.boughtCount);
            ActivityMainLogic.Instance.UpdateView();       
        }
    }
    public static void SendBuyGrowthFund(Action onSuccessCallback)
    {
        GrowthFundRequest msg = new GrowthFundRequest();
        msg.reqType = EGrowthFundRequestType.BUY_GROWTH_FUND;
        SendMessage(msg, ((GrowthFundResponse arg) => 
        {
            ActivityGrowthFundHolder.Instance.SetBoughtCount((int)arg.boughtCount);
            // onSuccessCallback is called with no null check, so callers must pass one.
            onSuccessCallback.Invoke();
        }));
    }

	public static void SendGetGrowthFundGift(string cfgId, Action onSuccessCallback)
    {
        GrowthFundRequest msg = new GrowthFundRequest();
        msg.reqType = EGrowthFundRequestType.GET_GROWTH_FUND_GIFT;
        // uint.Parse throws on text that is not a number, on negative values and on values above
        // uint.MaxValue. For example, "12" becomes 12.
        msg.requestId = uint.Parse(cfgId);
        SendMessage(msg, ((GrowthFundResponse arg) =>
        {
            onSuccessCallback.Invoke();
        }));
    }

	public static void SendGetGrowthFundReward(string cfgId, Action onSuccessCallback)
	{
		GrowthFundRequest msg = new GrowthFundRequest();
		msg.reqType = EGrowthFundRequestType.GET_GROWTH_FUND_REWARD;
		msg.requestId = uint.Parse(cfgId);
		SendMessage(msg, ((GrowthFundResponse arg) =>
		{
			onSuccessCallback.Invoke();
		}));
	}
	
    private static void SendMessage(GrowthFundRequest request, Action<GrowthFundResponse> onSuccessCallback)
    {
        Action<int, int, GrowthFundResponse> successCallback = (arg1, arg2, resp) =>
        {
            // Only EGrowthFundResultType.SUCCESS reaches the callback. Every other result shows
            // resp.tips, and no failure handler is passed.
            if (resp.resultType == EGrowthFundResultType.SUCCESS)
            {
                onSuccessCallback(resp);
            }
            else
            {
                UIMsgTips.Show(resp.tips);
            }
        };

        RequestSender.SendMessage<GrowthFundRequest, GrowthFundResponse>(Command.REQ_GROWTH_FUND, request, successCallback);

    }
}
