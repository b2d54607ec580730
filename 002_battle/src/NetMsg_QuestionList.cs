/*
	NetMsg_QuestionList.cs
	消息发送的模块
	逻辑编辑人员可以参考这个文件夹下的 NetMsg_Login.cs 了解如何添加发送消息
	逻辑编辑人员请不要修改此文件，有新模块需要创建时通知图形处理添加新的消息响应文件
 */

using System;
using UnityEngine;
using NSGameData;
using GameFramework;

public class NetMsg_QuestionList
{
    #region 可调用方法
    public static void Init()
    {
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.QuestionList, NSGameData.GameData.Instance.QuestionListSynAction);
    }

    /// <summary>
    /// 发送问题提交
    /// </summary>
    public static void SendQuestionSubmit(int type,string content,string phone ,bool updateReadStatus = false)
    {
        // Content shorter than 10 characters is rejected with a tip unless this call only updates
        // read status, so a read-status update may send an empty body.
        if (content.Length < 10 && !updateReadStatus)
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("114").Text);
            return;
        }
        GameDebug.LogWithFormat(GameDebug.Color.red, "Send Question Submit send request");
        QuestionService.MsgSubmitQuestionRequest sendMsg = new QuestionService.MsgSubmitQuestionRequest();
        sendMsg.requestType = QuestionService.eFeedbackType.FEEDBACK_TYPE_CREATE;
        sendMsg.type = type;
        sendMsg.feedbackContent = content;
        sendMsg.phone = phone;
        sendMsg.model = ClientInfo.getInstance().phoneType;
        sendMsg.channel = ClientInfo.getInstance().channel;
        // The submit UI is told of success only when OnMsgResponse returns true, which needs a
        // non-null response, a type other than -1 and SUBMIT_RESULT_SUCCESS.
        System.Action<int, int, QuestionService.MsgSubmitQuestionResponse> OnSuccess = (int cmd, int seqID, QuestionService.MsgSubmitQuestionResponse response) =>
        {
            string logStr = string.Format("GameLogin request success,cmd={0},seqID={1},response={2}", cmd, seqID, response);
            GameDebug.LogWithFormat(GameDebug.Color.red, logStr);
            if (OnMsgResponse(response))//成功先切换 界面  在打开 提示框
            {
                FeedbackLogic.NotifySubmitSuccess();
            }
        };
        // Transport failures are ignored here, so the feedback view gets no notice.
        System.Action<int, string> OnFailed = (ErrorCode, ErrorMsg) =>
        {
        };
        RequestSender.SendMessage<QuestionService.MsgSubmitQuestionRequest, QuestionService.MsgSubmitQuestionResponse>(MsgDef.Command.MSG_SUBMIT_QUESTION_REQ, sendMsg, OnSuccess, OnFailed);
    }
    #endregion

    #region 内部实现
        /// <summary>
        /// 玩家举报
        /// </summary>
        /// <param name="reportPlayerId">被举报玩家id</param>
        /// <param name="content">举报内容</param>
        /// <param name="reportChannel">举报频道</param>
    public static void SendReportPlayer(string reportPlayerId, string content, int reportChannel)
    {
        // A report reuses the submit command with the REPORT request type; the reported user and
        // chat text travel in the nested reportRequest, while type, phone and model stay unset.
        QuestionService.MsgSubmitQuestionRequest sendMsg = new QuestionService.MsgSubmitQuestionRequest();
        sendMsg.requestType = QuestionService.eFeedbackType.FEEDBACK_TYPE_REPORT;

        QuestionService.MsgReportRequest msgReportRequest = new QuestionService.MsgReportRequest();
        msgReportRequest.userId = reportPlayerId;
        msgReportRequest.chatContent = content;
        msgReportRequest.reportChannel = reportChannel;

        sendMsg.reportRequest = msgReportRequest;
        sendMsg.channel = ClientInfo.getInstance().channel;

        System.Action<int, int, QuestionService.MsgSubmitQuestionResponse> OnSuccess = (int cmd, int seqID, QuestionService.MsgSubmitQuestionResponse response) =>
        {
            string logStr = string.Format("GameLogin request success,cmd={0},seqID={1},response={2}", cmd, seqID, response);
            GameDebug.LogWithFormat(GameDebug.Color.red, logStr);
            OnReportMsgResponse(response);
        };
        System.Action<int, string> OnFailed = (ErrorCode, ErrorMsg) =>
        {
        };
        RequestSender.SendMessage<QuestionService.MsgSubmitQuestionRequest, QuestionService.MsgSubmitQuestionResponse>(MsgDef.Command.MSG_SUBMIT_QUESTION_REQ, sendMsg, OnSuccess, OnFailed);
    }
    /// <summary>
    /// 问题与投诉回应
    /// </summary>
    /// <param name="RecvMsg"></param>
    private static bool OnMsgResponse(QuestionService.MsgSubmitQuestionResponse RecvMsg)
    {
        if (RecvMsg == null)
            return false;
        // A type of -1 shows no box at all, and any result other than SUCCESS counts as failure.
        if (RecvMsg.type != -1)
        {
            UIMsgBox.Show(RecvMsg.responseResult, ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("115").Text);
            switch (RecvMsg.result)
            {
                case QuestionService.eSubmitResultType.SUBMIT_RESULT_SUCCESS:
                    return true;
                case QuestionService.eSubmitResultType.SUBMIT_RESULT_FAIL:
                    return false;
            }
        }
        return false;
    }

    /// <summary>
    /// 举报返回
    /// </summary>
    /// <param name="RecvMsg"></param>
    private static void OnReportMsgResponse(QuestionService.MsgSubmitQuestionResponse RecvMsg)
    {
        if (RecvMsg == null)
            return;
        // Assumes a report reply always carries reportResponse; if it is null, the next line
        // throws.
        QuestionService.MsgReportReponse reportResponse = RecvMsg.reportResponse;
        UIMsgBox.Show(reportResponse.result, ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("115").Text);
    }
    #endregion
}
