/*
 * Requests ranking data and routes the replies to the ranking views and to RankingDataMgr. The
 * public sendMainMsg chooses a success handler by request type, then calls the private overload,
 * which builds the MsgRankRequest and sends it on RANK_SERVICE_RESPONSE. Init also registers
 * OnMsgMainData for that command. OnMsgMainData reacts first to resultType and then, on Success,
 * to requestType.
 */
using UnityEngine;
using GameFramework;
using RankService;

//实现消息的发送
public class NetMsg_Ranking
{
    #region private
    public static void Init()
    {
        MessageMonitor.AddMessageEvent((int)MsgDef.Command.RANK_SERVICE_RESPONSE, OnMsgMainData);//需要有返回
    }

    /// <summary>
    /// 请求排行榜信息
    /// </summary>
    public static void sendMainMsg(ERankRequestType requestType, int rankingType, string userId = "")
    {
        // For request types other than RankUpdate and RankingList, OnSuccess stays null. The
        // request then goes out with no callback, and only OnMsgMainData handles the reply.
        System.Action<int, int, MsgRankResponse> OnSuccess = null;
        //获取排行榜列表
        if (requestType == ERankRequestType.RankUpdate)
        {
            OnSuccess = (int cmd, int seqID, MsgRankResponse arg3) =>
            {
                GameDebug.LogWithFormat(GameDebug.Color.red, "Ranking sendMainMsg success,cmd={0},seqID={1},response={2}", cmd, seqID, arg3);
                if (arg3 != null)
                {
                    UIRankingDetailInfoLogic.instance.Show(arg3);
                }
            };
        } else if(requestType == ERankRequestType.RankingList){//获取当前界面排行榜信息
            OnSuccess = (int cmd, int seqID, MsgRankResponse arg3) =>
            {
                GameDebug.LogWithFormat(GameDebug.Color.red, "Ranking sendMainMsg success,cmd={0},seqID={1},response={2}", cmd, seqID, arg3);
                if (arg3 != null)
                {
                    UIRankingLogic.instance.UpdateList(arg3);
                }
            };
        }
        // With four arguments this call binds to the private overload below, not to this method.
        sendMainMsg(requestType, rankingType, userId,OnSuccess);
    }

    /// <summary>
    /// 请求排行榜信息
    /// </summary>
    private static void sendMainMsg(ERankRequestType requestType, int rankingType, string userId = "",
        System.Action<int, int, MsgRankResponse> onSuccess = null)
    {
        MsgRankRequest sendMsg = new MsgRankRequest();
        sendMsg.requestType = requestType;
        sendMsg.rankType = rankingType;
        // When no user is given, userId is sent as an empty string.
        sendMsg.userId = userId;

        System.Action<int, string> onFailed = null;
        RequestSender.SendMessage<MsgRankRequest, MsgRankResponse>(MsgDef.Command.RANK_SERVICE_RESPONSE, sendMsg, onSuccess, onFailed);
    }

    /// <summary>
    /// 接收到消息后的回调
    /// </summary>
    /// <param name="nMsgId"></param>
    /// <param name="MsgData"></param>
    private static void OnMsgMainData(int nMsgId, byte[] MsgData)
    {
        MsgRankResponse m_Response = ProtobufHelper.DeSerialize<MsgRankResponse>(MsgData);
        // LimitLevel builds a tip from the config texts under keys "117" and "118", with the level
        // limit between them. It looks that limit up in RankingCfg by the string form of rankType;
        // for a limit of 30 the tip is text117 + "30" + text118. Result types other than
        // LimitLevel and Success do nothing.
        switch (m_Response.resultType)
        {
            case ERankResultType.LimitLevel:                                       //达到等级
                string message;
                RankingCfg cfg = ICfgHelper<RankingCfgHelper, RankingCfg>.instance.GetCfg(m_Response.rankType.ToString());
                message = ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("117").Text + cfg.limitLevel + ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("118").Text;
                UIMsgTips.Show(message);
                break;

            case ERankResultType.Success:                                          //操作成功

                if (m_Response.requestType == ERankRequestType.RankingList)                //分享榜单
                {
                    UIRankingLogic.instance.UpdateList(m_Response);
                }
                else if (m_Response.requestType == ERankRequestType.RankUpdate)   //详细信息
                {
                    UIRankingDetailInfoLogic.instance.Show(m_Response);
                }
                else if (m_Response.requestType == ERankRequestType.SummaryList) //得到列表数据
                {
                    // SummaryList resets the stored list before filling it, so each summary reply
                    // replaces what was loaded before.
                    RankingDataMgr.instance.InitRankingList();
                    RankingDataMgr.instance.UpdateRankingList(m_Response.RankList);
                    break;
                }
                else if (m_Response.requestType == ERankRequestType.ContinueList) //得到列表数据
                {
                    // ContinueList appends without a reset, so each page extends whatever list an
                    // earlier SummaryList loaded.
                    RankingDataMgr.instance.rankingList.AddRange(m_Response.RankList);
                    break;
                }

                break;
        }
    }
    #endregion
}
