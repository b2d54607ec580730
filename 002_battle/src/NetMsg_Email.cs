/*
 * Handles mail on the EmailMessage command. SendEmailMsg issues one request per call, and
 * OnMsgResponseData handles the pushes registered by Init. Email list replies and successful list
 * pushes both refresh EmailDataMgr. Attachment and delete replies report through the caller's
 * success action or the failure text. Pushes show config texts for a successful delete and for any
 * failure.
 */
using EmailProtos;
using System;

public class NetMsg_Email
{
    public static bool bGetAttachment = false;

    public static void Init()
    {
        MessageMonitor.AddMessageEvent((int)MsgDef.Command.EmailMessage, OnMsgResponseData);
    }

    /// <summary>
    /// 发送邮件相关通讯，成功后都有回执
    /// 类型EMailRequestType
    /// 1.为一份一份的获取  不存在其他类型
    /// 2.不能混合发送
    /// </summary>
    public static void SendEmailMsg(EmailRequestType requestType, string emailId = "", Action onSuccessShow = null)
    {
        var request = new EmailRequest();
        request.requestType = requestType;
        request.emailId = emailId;

        Action<int, int, EmailResponse> responseHandler = null;
        Action<int, string> failCallBack = null;

        // The reply branch uses requestType from the call, not the reply's own request type.
        responseHandler = (cmd, seqID, rsp) =>
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "SendEmailMsgmet request success,cmd={0},seqID={1},response={2}", cmd, seqID, rsp);
            if (rsp != null)
            {
                // An attachment reply, like a delete reply, runs the caller's success show or shows
                // the failure.
                switch (requestType)
                {
                    case EmailRequestType.Email_List:
                        EmailDataMgr.instance.UpdateEmailList(rsp.emailList);
                        break;
                    case EmailRequestType.Email_GetAttachment:
                    case EmailRequestType.EREQ_DELETE:
                        if (rsp.resultType == EmailResultType.SUCCESS)
                        {
                            // A null onSuccessShow still reaches DoOnceNull, since C# extension
                            // methods can be called on a null receiver.
                            onSuccessShow.DoOnceNull();
                        }
                        else
                        {
                            UIMsgTips.Show(rsp.failResult);
                        }
                        break;
                    // Request types other than the three listed cases get no reply handling.
                    default:
                        break;
                }
            }
        };
        RequestSender.SendMessage<EmailRequest, EmailResponse>(MsgDef.Command.EmailMessage, request, responseHandler, failCallBack, false);
    }
	
    public static void OnMsgResponseData(int nMsgId, byte[] MsgData)
    {
        var msgEmailResp = ProtobufHelper.DeSerialize<EmailResponse>(MsgData);
        // Push handling checks the result first, then the request type; a successful attachment
        // push does nothing.
        switch (msgEmailResp.resultType)
        {
            case EmailResultType.SUCCESS:
                {
                    switch (msgEmailResp.requestType)
                    {
                        case EmailRequestType.Email_List:
                            EmailDataMgr.instance.UpdateEmailList(msgEmailResp.emailList);
                            break;
                        case EmailRequestType.Email_GetAttachment:
                            break;
                        case EmailRequestType.EREQ_DELETE:
                            // A successful delete push shows the config text keyed "82" and hides
                            // the mail content view.
                            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("82").Text);
                            UIEmailContentLogic.instance.Hide();
                            break;
                    }
                }
                break;
            case EmailResultType.FAIL:
                // Any failed push shows the config text keyed "83", whatever its request type.
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("83").Text);

                break;
        }
    }
}
