/*
 * Keeps the client's fashion state in step with the server and sends fashion requests. Fashion
 * data arrives either as FASHION messages from MessageMonitor or in the replies to requests made
 * here. Both paths go through HandleCommonSynData, which pushes the worn fashion and the buy/renew
 * configuration into two static event streams that other code observes. Init registers the
 * handlers, and registerEvents hooks logout so that Clear fires null on the usage stream. Every
 * request goes through SendReq, whose reply callback applies the shared sync data before any
 * per-request handling.
 */
using System;
using FRP;
using LitJson;




public class NetMsg_Fashion
{
    /// <summary>
    /// Subscribers receive the latest worn-fashion data, or null after logout.
    /// </summary>
    private static EventStreamPower<FashionService.FashionUsed> fashionUsageStream = EventStream<FashionService.FashionUsed>.Create(1, null, null);
    private static EventStreamPower<FashionService.FashionBuyRenewCfg> BuyRenewCfgStream = EventStream<FashionService.FashionBuyRenewCfg>.Create(1, null, null);

    public static void Init()
    {
        // FASHION data-sync entries go straight to FashionDataHolder rather than through the
        // streams.
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.FASHION, FashionDataHolder.instance.SynFashionItem);
        MessageMonitor.AddMessageEvent((int)MsgDef.Command.FASHION, SynFashionData);
    }

    public static void registerEvents()
    {
        string logoutEvent = Main.GameMainEvent.OnLogout.ToString();
        // Checks the event name again even though the handler is registered only under the logout
        // event name.
        Action<string, object> onLogout = (arg1, arg2) =>
        {
            if (arg1.Equals(Main.GameMainEvent.OnLogout.ToString()))
            {
                Clear();
            }
        };
        UIEventSystem.UIEventMgr.Register(logoutEvent, onLogout);
    }

    public static IEventStream<FashionService.FashionUsed> FashionUsage
    {
        get { return fashionUsageStream; }
    }

    public static IEventStream<FashionService.FashionBuyRenewCfg> BuyRenewConfig
    {
        get { return BuyRenewCfgStream; }
    }

    /// <summary>
    /// Only the usage stream is fired here; the buy/renew configuration stream is not touched.
    /// </summary>
    public static void Clear()
    {
        fashionUsageStream.Fire(null);
    }

    public static void SynFashionData(int nMsgId, byte[] MsgData)
    {
        // Ignores ids other than FASHION, as well as replies that carry no fashionCommon.
        if (nMsgId == (int)MsgDef.Command.FASHION)
        {
            var msgRecv = ProtobufHelperExt.DeSerialize<FashionService.FashionResponse>(MsgData);
            if (msgRecv != null && msgRecv.fashionCommon != null)
            {
                HandleCommonSynData(msgRecv.fashionCommon);
            }
        }
    }

    private static void HandleCommonSynData(FashionService.FashionCommon common)
    {
        if (common != null && common.usedFashion != null)
        {
            fashionUsageStream.Fire(common.usedFashion);
        }
        if (common != null && common.buyRenewCfg != null)
        {
            // Sort is called on the received configuration before it is fired, so subscribers get
            // it after sorting.
            common.buyRenewCfg.Sort();
            BuyRenewCfgStream.Fire(common.buyRenewCfg);
        }
    }

    /// <summary>
    /// Same as SendReq with no handlers and isCloseBackground set to true.
    /// </summary>
    private static void SendWithoutUIWaitting(FashionService.FashionRequest msg)
    {
        SendReq(msg, null, null, null, true);
    }

    /// <summary>
    /// Order per reply: shared sync data first, then handleResp (which receives the reply even when
    /// it is null), then the success callback, and finally any tips text. Tips text is logged as a
    /// warning, not shown. isCloseBackground is passed straight to RequestSender.
    /// </summary>
    private static void SendReq(FashionService.FashionRequest msg, Action<FashionService.FashionResponse> handleResp = null,
        Action successCallback = null, Action<int, string> onFailCallback = null, bool isCloseBackground = false)
    {
        Action<int, int, FashionService.FashionResponse> recvSuccess = (cmdId, seqId, msgRecv) =>
        {
            if (msgRecv != null && msgRecv.fashionCommon != null)
            {
                HandleCommonSynData(msgRecv.fashionCommon);
            }
            if (handleResp != null)
            {
                handleResp(msgRecv);
            }
            // Runs onSuccess only for a reply whose error code is SUCCESS.
            if (msgRecv != null && msgRecv.error == ErrorService.ErrorType.SUCCESS)
            {
                successCallback.DoOnceNull();
            }

            if (msgRecv != null && msgRecv.tipsSpecified && !string.IsNullOrEmpty(msgRecv.tips))
            {
                GameDebug.LogWarning(msgRecv.tips);
            }
        };

        RequestSender.SendMessage(MsgDef.Command.FASHION, msg, recvSuccess, onFailCallback, isCloseBackground);
    }

    //续费
    public static void Renew(int id, string renewPlanId, Action onSuccess)
    {
        var msg = new FashionService.FashionRequest
        {
            eventType = FashionService.FashionEventType.renew,
            fashionId = id,
            buyRenewPlanId = renewPlanId
        };
        // Renew passes an empty handler, so it adds no per-reply handling of its own.
        SendReq(msg, resp => { }, onSuccess);
    }

    public static void GetFashionData()
    {
        var msg = new FashionService.FashionRequest {eventType = FashionService.FashionEventType.getFashiondata};
        SendWithoutUIWaitting(msg);
    }

    public static void SendBuy(int id, string renewPlanId, Action onSuccess, bool wearNow = false)
    {
        var msg = new FashionService.FashionRequest
        {
            eventType = FashionService.FashionEventType.buy,
            fashionId = id,
            buyRenewPlanId = renewPlanId,
            wearNow = wearNow
        };

        // Success shows the configured text with key "84"; failure shows the error code as a tip.
        Action<FashionService.FashionResponse> handleResp = (msgRecv) =>
        {
            if (msgRecv.error == ErrorService.ErrorType.SUCCESS)
            {
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("84").Text);
            }
            else
            {
                UIMsgTips.Show(msgRecv.error);
            }};

        SendReq(msg, handleResp, onSuccess);
    }

    public static void SendOn(int id, Action onSuccess = null)
    {
        var msg = new FashionService.FashionRequest
        {
            eventType = FashionService.FashionEventType.on,
            fashionId = id
        };
        // The handler does nothing even on SUCCESS; only the failure callback adds behaviour,
        // logging the code and message at error level.
        Action<FashionService.FashionResponse> handleResp = (msgRecv) =>
        {
            if (msgRecv.error == ErrorService.ErrorType.SUCCESS)
            {

            }
        };
        Action<int, string> onFailCallback = (arg1, arg2) =>
        {
            GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR, "request error: code={0},msg={1}", arg1, arg2);
        };
        SendReq(msg, handleResp, onSuccess, onFailCallback);
    }

    public static void SendOff(int id, Action success = null)
    {
        var msg = new FashionService.FashionRequest
        {
            eventType = FashionService.FashionEventType.off,
            fashionId = id
        };
        // Sends with no handleResp and no failure callback.
        SendReq(msg, null, success);
    }
}
