/*
 * Handles shop traffic on the PLAYER_STORE command: pushed store messages, a data-sync hook for
 * store data, and requests for buying, exchanging, drawing, refreshing and viewing. Each send
 * builds a StoreRequest with a request type and the fields that type uses, then passes a success
 * callback and no failure callback to RequestSender. Responses pass an error check first: one
 * flagged eERT_ERROR shows its server text and stops. Successful outcomes appear as tips from the
 * CodeChinese config and are broadcast through UIEventMgr under the store event names, so screens
 * react to events rather than to this class.
 */
using GameFramework;
using NSGameData;
using System;
using UnityEngine;
using UIEventSystem;
using StoreService = Store;


/// <summary>
/// Derives from MonoBehaviour, but every member here is static, so Init and the send methods are
/// called without an instance.
/// </summary>
public class NetMsg_Store : MonoBehaviour
{

    public static int probStore = -1;
    public static void Init()
    {
        // Pushed PLAYER_STORE messages are decoded and routed by OnMsgData.
        MessageMonitor.AddMessageEvent((int)MsgDef.Command.PLAYER_STORE, OnMsgData);
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.STORE_DATASYN, GameData.Instance.StoreDataSynAction);
        StoreMgr storeMgr = StoreMgr.instance;
    }

    static void OnMsgData(int nMsgId, System.Byte[] MsgData)
    {
        var RecvMsg = ProtobufHelper.DeSerialize<StoreService.StoreResponse>(MsgData);
        // Same test as CheckSuccess: it fires only when the result type is present and equals
        // eERT_ERROR; the text shows only if reslutValue is present, and the handler returns
        // either way.
        if (RecvMsg.reslutTypeSpecified && RecvMsg.reslutType == StoreService.eStoreResultType.eERT_ERROR)
        {
            if (RecvMsg.reslutValueSpecified)
            {
                string str = RecvMsg.reslutValue;
                UIMsgTips.Show(str);
            }
            return;
        }

        // Routing uses the echoed request type; view-store and any type not listed do nothing
        // here.
        switch (RecvMsg.requestType)
        {

            case StoreService.eStoreRequestType.EST_VIEW_STORE:
                break;
            case StoreService.eStoreRequestType.EST_BUY_COMMODITY:
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("126").Text);
                UIEventMgr.Raise(StoreService.StoreEvents.BuyCommodity.ToString(), RecvMsg);
                break;
            case StoreService.eStoreRequestType.EST_REFRESH_STORE:
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("127").Text);
                UIEventMgr.Raise(StoreService.StoreEvents.RefreshStore.ToString(), RecvMsg);
                break;
            case StoreService.eStoreRequestType.EST_PROBABILITY_TRIGGERSHOP:
                // The result type is passed as the show mode for the probability-triggered shop.
                ProbStore(RecvMsg.storeType, RecvMsg.probType, RecvMsg.reslutType);
                break;
        }
    }

    /// <summary>
    /// 检查与服务器的通信是否发生错误？
    /// </summary>
    /// <param name="resp"></param>
    /// <returns></returns>
    static bool CheckSuccess(StoreService.StoreResponse resp)
    {
        if (resp.reslutTypeSpecified && resp.reslutType == StoreService.eStoreResultType.eERT_ERROR)
        {
            if (resp.reslutValueSpecified)
            {
                string str = resp.reslutValue;
                UIMsgTips.Show(str);
            }
            return false;
        }
        return true;
    }

    /// <summary>
    /// 概率性出现某个商店
    /// </summary>
    /// <param name="storeType"></param>
    /// <param name="probType"></param>
    /// <param name="showType"></param>
    static void ProbStore(int storeType, StoreService.eProbType probType, StoreService.eStoreResultType showType)
    {
        // probType values other than open and close do nothing.
        switch (probType)
        {
            case StoreService.eProbType.EPT_Open:
                // The secret-shop tip opens only for EST_NORMAL, but TriggerStore is raised on
                // every open, so listeners learn of it either way.
                if (showType == StoreService.eStoreResultType.EST_NORMAL)
                {
                    UISecretTipLogic.Instance.ShowView((eStoreType)storeType);
                }
                UIEventMgr.Raise(StoreService.StoreEvents.TriggerStore.ToString(), (eStoreType)storeType);
                break;
            case StoreService.eProbType.EPT_Close:
                // CloseStore carries the raw int store type, while TriggerStore carries it cast to
                // eStoreType; listeners must unpack each one accordingly.
                UIEventMgr.Raise(StoreService.StoreEvents.CloseStore.ToString(), storeType);
                break;
        }
    }

    /// <summary>     
    /// 购买商品 
    /// </summary>     
    /// <param name="commodityId">商品ID</param>     
    public static void SendBuyCommodity(int commodityId)
    {
        StoreService.StoreRequest request = new StoreService.StoreRequest();
        request.requestType = StoreService.eStoreRequestType.EST_BUY_COMMODITY;
        StoreService.tagCommodity commodity = new StoreService.tagCommodity();
        commodity.id = commodityId;
        // Purchases always send a count of 1; SendExchangeCommodity is the path that sends a
        // caller-chosen count.
        commodity.count = 1;
        request.commodity = commodity;
        Action<int, int, StoreService.StoreResponse> sucessResponse = null;
        Action<int, string> failedResponse = null;
        sucessResponse = (cmd, seqID, RecvMsg) =>
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "BuyCommodity request success,cmd={0},seqID={1},response={2}", cmd, seqID, RecvMsg);
            if (RecvMsg != null)
            {
                // On success, tip "126" and the BuyCommodity event match what OnMsgData does for a
                // pushed buy result.
                var bSuccess = CheckSuccess(RecvMsg);
                if (bSuccess)
                {
                    UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("126").Text);
                    UIEventMgr.Raise(StoreService.StoreEvents.BuyCommodity.ToString(), RecvMsg);
                }
            }
        };

        RequestSender.SendMessage<StoreService.StoreRequest, StoreService.StoreResponse>(MsgDef.Command.PLAYER_STORE, request, sucessResponse, failedResponse);
    }

    /// <summary>
    /// 兑换物品
    /// </summary>
    /// <param name="commodityId"></param>
    /// <param name="buyCount"></param>
    public static void SendExchangeCommodity(int commodityId, int buyCount)
    {
        StoreService.StoreRequest request = new StoreService.StoreRequest();
        request.requestType = StoreService.eStoreRequestType.EST_EXCHANGE_COMMODITY;
        StoreService.tagCommodity commodity = new StoreService.tagCommodity();
        commodity.id = commodityId;
        // buyCount is sent as given, with no range check here.
        commodity.count = buyCount;
        request.commodity = commodity;
        Action<int, int, StoreService.StoreResponse> sucessResponse = null;
        Action<int, string> failedResponse = null;
        sucessResponse = (cmd, seqID, RecvMsg) =>
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "BuyCommodity request success,cmd={0},seqID={1},response={2}", cmd, seqID, RecvMsg);
            if (RecvMsg != null)
            {
                var bSuccess = CheckSuccess(RecvMsg);
                if (bSuccess)
                {
                    UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("128").Text);
                    UIEventMgr.Raise(StoreService.StoreEvents.ExchangeCommodity.ToString(), RecvMsg);
                }
            }
        };

        RequestSender.SendMessage<StoreService.StoreRequest, StoreService.StoreResponse>(MsgDef.Command.PLAYER_STORE, request, sucessResponse, failedResponse);
    }

    /// <summary>
    /// 抽奖
    /// </summary>
    /// <param name="type"></param>
    /// <param name="currency"></param>
    public static void WakenDraw(StoreService.eWakenRewardDrawType type, int currency)
    {
        StoreService.StoreRequest request = new StoreService.StoreRequest();
        request.requestType = StoreService.eStoreRequestType.EST_WAKEN_REWARD;
        // currency fills consumeType and type fills drawType; success raises WakenRewardDraw with
        // no tip.
        request.consumeType = currency;
        request.drawType = type;
        Action<int, int, StoreService.StoreResponse> sucessResponse = null;
        Action<int, string> failedResponse = null;
        sucessResponse = (cmd, seqID, RecvMsg) =>
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "BuyCommodity request success,cmd={0},seqID={1},response={2}", cmd, seqID, RecvMsg);
            if (RecvMsg != null)
            {
                var bSuccess = CheckSuccess(RecvMsg);
                if (bSuccess)
                {
                    UIEventMgr.Raise(StoreService.StoreEvents.WakenRewardDraw.ToString(), RecvMsg);
                }
            }
        };

        RequestSender.SendMessage<StoreService.StoreRequest, StoreService.StoreResponse>(MsgDef.Command.PLAYER_STORE, request, sucessResponse, failedResponse);
    }

    /// <summary>
    /// 刷新兑换物品
    /// </summary>
    /// <param name="type"></param>
    public static void RefreshExchangeItem(eStoreType type)
    {
        StoreService.StoreRequest request = new StoreService.StoreRequest();
        request.requestType = StoreService.eStoreRequestType.EST_REFRESH_EXCHANGE;
        request.storeType = (int)type;
        Action<int, int, StoreService.StoreResponse> sucessResponse = null;
        Action<int, string> failedResponse = null;
        sucessResponse = (cmd, seqID, RecvMsg) =>
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "BuyCommodity request success,cmd={0},seqID={1},response={2}", cmd, seqID, RecvMsg);
            if (RecvMsg != null)
            {
                // Unlike the buy, exchange and refresh-store paths, this raises
                // RefreshExchangeItem for any non-null response without CheckSuccess, so listeners
                // must read the result themselves.
                UIEventMgr.Raise(StoreService.StoreEvents.RefreshExchangeItem.ToString(), RecvMsg);
            }
        };

        RequestSender.SendMessage<StoreService.StoreRequest, StoreService.StoreResponse>(MsgDef.Command.PLAYER_STORE, request, sucessResponse, failedResponse);
    }

    /// <summary>
    /// 刷新商店
    /// </summary>
    /// <param name="type"></param>
    public static void SendRefreshStore(eStoreType type)
    {
        StoreService.StoreRequest request = new StoreService.StoreRequest();
        request.requestType = StoreService.eStoreRequestType.EST_REFRESH_STORE;
        // storeType carries the enum as its int value; the reply passes CheckSuccess before tip
        // "127" and the RefreshStore event.
        request.storeType = (int)type;
        Action<int, int, StoreService.StoreResponse> sucessResponse = null;
        Action<int, string> failedResponse = null;
        sucessResponse = (cmd, seqID, RecvMsg) =>
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "BuyCommodity request success,cmd={0},seqID={1},response={2}", cmd, seqID, RecvMsg);
            if (RecvMsg != null)
            {
                var bSuccess = CheckSuccess(RecvMsg);
                if (bSuccess)
                {
                    UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("127").Text);
                    UIEventMgr.Raise(StoreService.StoreEvents.RefreshStore.ToString(), RecvMsg);
                }
            }
        };

        RequestSender.SendMessage<StoreService.StoreRequest, StoreService.StoreResponse>(MsgDef.Command.PLAYER_STORE, request, sucessResponse, failedResponse);
    }

    /// <summary>
    /// 查看商店
    /// </summary>
    /// <param name="type"></param>
    public static void SendViewStoreNotify(eStoreType type)
    {
        StoreService.StoreRequest request = new StoreService.StoreRequest();
        request.requestType = StoreService.eStoreRequestType.EST_VIEW_STORE_NOTIFY;
        request.storeType = (int)type;
        Action<int, int, StoreService.StoreResponse> sucessResponse = null;
        Action<int, string> failedResponse = null;
        sucessResponse = (cmd, seqID, RecvMsg) =>
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "BuyCommodity request success,cmd={0},seqID={1},response={2}", cmd, seqID, RecvMsg);
            if (RecvMsg != null)
            {
                // ViewStore is raised for any non-null response, without the error check.
                UIEventMgr.Raise(StoreService.StoreEvents.ViewStore.ToString(), RecvMsg);
            }
        };

        RequestSender.SendMessage<StoreService.StoreRequest, StoreService.StoreResponse>(MsgDef.Command.PLAYER_STORE, request, sucessResponse, failedResponse);
    }
}
