/*
 * Handles precision-marketing data carried in TargetSell messages. Init binds
 * TargetSellRecordHolder to the DST_PrecisionMarket data sync and listens for pushes on
 * SYS_TARGET_SELL. Each push stores its score and nextRefreshTime in PrecisionMarketRefreshData,
 * records its itemGroupId as claimed when it carries a reward, and then refreshes the view. Claim
 * and refresh requests go out on the same command through SendGet or Send. Both fill a
 * TargetSellReqMsg with the request type and group id and share one response path.
 */
using System;
using UnityEngine;
using TargetSell;

/// <summary>
/// 精准营销数据网络控制
/// </summary>
public class NetMsg_PrecisionMarket
{
    public static void Init()
    {
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.DST_PrecisionMarket, DataSynHelper.WrapSynFunc<TargetSellRecordHolder>());
        MessageMonitor.AddMessageEvent((int)MsgDef.Command.SYS_TARGET_SELL, OnMsgData);
    }

    private static void OnMsgData(int nMsgId, byte[] MsgData)
    {
        TargetSell.UpdateBenefitScore value = ProtobufHelper.DeSerialize<TargetSell.UpdateBenefitScore>(MsgData);

        //记录自己的评分和过期时间
        PrecisionMarketRefreshData.Instance.SetData(value.score, value.nextRefreshTime);

        //是否是推送过来的奖励
        if (!string.IsNullOrEmpty(value.dataStr) && value.itemGroupId != 0)
        {
            // A push counts as a reward only when dataStr is non-empty and itemGroupId is
            // non-zero. For example, a push with data but group id 0 takes the no-reward branch.
            // The view is refreshed in both cases.
            GameDebug.Log("收到精准营销的推送消息，，显示奖励。。");
            //记录已领取的奖励
            PrecisionMarketMainLogic.Instance.SaveGetedReward(value.itemGroupId);
        }
        else
        {
            GameDebug.Log("收到精准营销的推送消息，，没有奖励可领取。。");
        }
        //更新界面
        PrecisionMarketMainLogic.Instance.UpdateView();
    }

    //领取或刷新  有回调
    public static void SendGet(TargetSell.RequestType type, int groupID, Action<string> success)
    {
        var m_Request = new TargetSellReqMsg();
        m_Request.reqType = type;
        m_Request.itemGroupId = groupID;
        // Passing an Action<string> selects the SendMessage overload that invokes the callback
        // with the response's dataStr.
        SendMessage(m_Request, success);
    }

    //直接领取  无回调
    public static void Send(TargetSell.RequestType type, int groupID, Action success)
    {
        var m_Request = new TargetSellReqMsg();
        m_Request.reqType = type;
        m_Request.itemGroupId = groupID;
        // Passing an Action selects the overload at the bottom, which wraps it so the response's
        // dataStr is dropped.
        SendMessage(m_Request, success);
    }

    private static void SendMessage(TargetSell.TargetSellReqMsg m_Request, Action<string> success)
    {
        // 回包处理。
        Action<int, int, TargetSell.TargetSellRespMsg> onResponse = null;
        onResponse = (nCmd, nSeqID, m_Response) =>
        {
            // 回包日志。
            GameDebug.LogWithFormat(GameDebug.Color.red, "TargetSellReqMsg request success,cmd={0},seqID={1},response={2}",
                nCmd,
                nSeqID,
                m_Response);

            // 成功回包处理。
            if (m_Response != null)
            {
                // Only a non-null, successful response reaches the callback. A failure shows
                // tipsMsg instead, and a null response does nothing beyond the log line.
                if (m_Response.isSuccess)
                {
                    success(m_Response.dataStr);
                }
                else
                {
                    UIMsgTips.Show(m_Response.tipsMsg);
                }
            }
        };

        // 请求。
        RequestSender.SendMessage<TargetSell.TargetSellReqMsg, TargetSell.TargetSellRespMsg>(
                    MsgDef.Command.SYS_TARGET_SELL,
          m_Request,
          onResponse,
                    null,
          false);
    }

    private static void SendMessage(TargetSell.TargetSellReqMsg m_Request, Action success)
    {
        SendMessage(m_Request, (string str) =>
        {
            success();
        });
    }
}
