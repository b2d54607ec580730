/*
 * Sends the two praise requests, reading another player's praise count and praising a player, and
 * registers PraiseDataHolder for the DST_PraiseData data sync. Both requests use the SYS_PRAISE
 * command and are told apart by reqType, with the matching sub-message filled in. The two response
 * handlers follow the same path: a null response is dropped silently, any non-empty tipMsg is
 * shown whether or not the call succeeded, and a failed response stops there. Only after that does
 * each pass its result on.
 */
using System;

public class NetMsg_Praise
{
    /// <summary>
    /// 初始化
    /// </summary>
    public static void Init()
    {
        // PraiseDataHolder is filled through data sync. SendGetPraiseDataMsg below does not write
        // to it; it only hands its result to the caller.
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.DST_PraiseData, DataSynHelper.WrapSynFunc<PraiseDataHolder>());
    }

    /// <summary>
    /// 请求获取某个玩家的点赞数
    /// </summary>
    /// <param name="getPraiseId">被点赞者的id</param>
    public static void SendGetPraiseDataMsg(string getPraiseId, Action<PraiseService.GetPraiseRspMsg> onRspReceive = null)
    {
        var reqMsg = new PraiseService.PraiseCommonReqMsg();
        reqMsg.reqType = PraiseService.PraiseReqType.GET_PRAISE_TYPE;

        var getPraiseMsg = new PraiseService.GetPraiseReqMsg();
        getPraiseMsg.userId = getPraiseId;
        reqMsg.getPraiseReqMsg = getPraiseMsg;

        Action<int, int, PraiseService.PraiseCommonRspMsg> onResponse = (cmd, seqId, rsp) => {
            if (rsp == null)
            {
                return;
            }

            string tip = rsp.tipMsg;
            if (!string.IsNullOrEmpty(tip))
            {
                UIMsgTips.Show(tip);
            }

            if (!rsp.isSuccess)
            {
                return;
            }

            var getPraiseRsp = rsp.getPraiseRspMsg;
            // A success that lacks getPraiseRspMsg ends here, so onRspReceive is only called with
            // a non-null sub-response.
            if (getPraiseRsp == null) 
            {
                return;
            }
            if (onRspReceive != null) 
            {
                onRspReceive(getPraiseRsp);
            }
        };

        // The read shows a waiting tip while it is pending. The praise request below passes false
        // and shows none.
        bool bShowWaitingTip = true;
        RequestSender.SendMessage<PraiseService.PraiseCommonReqMsg, PraiseService.PraiseCommonRspMsg>(MsgDef.Command.SYS_PRAISE,
            reqMsg, onResponse, null, bShowWaitingTip);
    }

    /// <summary>
    /// 请求给某个人点赞
    /// </summary>
    /// <param name="addPraiseId">被点赞的唯一id</param>
    public static void SendPraiseToSomeoneMsg(string addPraiseId, Action onRspSuccessReceive = null)
    {
        var reqMsg = new PraiseService.PraiseCommonReqMsg();
        reqMsg.reqType = PraiseService.PraiseReqType.PRAISE_SOMEONE_TYPE;
        
        var praiseMsg = new PraiseService.PraiseSomeoneReqMsg();
        praiseMsg.userId = addPraiseId;
        reqMsg.praiseSomeoneReqMsg = praiseMsg;

        Action<int, int, PraiseService.PraiseCommonRspMsg> onResponse = (cmd, seqId, rsp) => {
            if (rsp == null)
            {
                return;
            }

            string tip = rsp.tipMsg;
            if (!string.IsNullOrEmpty(tip))
            {
                UIMsgTips.Show(tip);
            }
            if (!rsp.isSuccess)
            {
                return;
            }

            // The caller's callback runs before the local count is raised, so it still sees the
            // holder's count from before this praise.
            onRspSuccessReceive.DoOnceNull();
            PraiseDataHolder.Instance.AddPraise(addPraiseId); //点赞成功, 本地增加一次点赞数
        };

        bool bShowWaitingTip = false;
        RequestSender.SendMessage<PraiseService.PraiseCommonReqMsg, PraiseService.PraiseCommonRspMsg>(MsgDef.Command.SYS_PRAISE,
            reqMsg, onResponse, null, bShowWaitingTip);
    }
}
