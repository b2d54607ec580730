/*
 * Redeems gift codes. SendGiftCodeReqMsg sends a USE_CODE request and shows the server's tip from
 * its success callback. OnGiftCodeMessageData, registered by Init, handles the other gift-code
 * responses on the same command.
 */
using System;
using GiftCode;

internal class NetMsg_GiftCode
{
    #region 协议注册
    public static void Init()
    {
        MessageMonitor.AddMessageEvent((int)MsgDef.Command.USE_GIFT_CODE, OnGiftCodeMessageData);
    }
    #endregion

    public static void SendGiftCodeReqMsg(string code)
    {
        var request = new UseGiftCodeReqMsg();
        request.reqType = RequestType.USE_CODE;
        request.code = code;
        var SuccCallBack = new Action<int, int, UseGiftCodeRspMsg>((cmdId, seqId, rsp) =>
        {
            // A null response shows the same generic tip as a transport failure, while a
            // parameter-check failure shows nothing at all.
            if (rsp == null) {
                UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("85").Text);
                return;
            }
            if (rsp.resultType == ResultType.RESULT_PARAM_CHECK_FAILURE)
            {
                return;
            }
            string msg = rsp.tipMsg;
            if (!string.IsNullOrEmpty(msg))
            {
                UIMsgTips.Show(msg);
            }
        });
        var FailCallBack = new Action<int, string>((arg, tip) =>
        {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("85").Text);
        });
        RequestSender.SendMessage<UseGiftCodeReqMsg, UseGiftCodeRspMsg>(MsgDef.Command.USE_GIFT_CODE, request, SuccCallBack, FailCallBack, false);
    }

    public static void OnGiftCodeMessageData(int nMsgId, byte[] MsgData)
    {
        var RecvMsg = ProtobufHelper.DeSerialize<UseGiftCodeRspMsg>(MsgData);
        if (RecvMsg == null) {
            UIMsgTips.Show(ICfgHelper<CodeChineseHelper, CodeChineseCfg>.instance.GetCfg("85").Text);
            return;
        }
        // USE_CODE responses are handled by the callback in SendGiftCodeReqMsg, so only other
        // request types reach the tip below.
        if (RecvMsg.reqType == RequestType.USE_CODE)
        {
            return;
        }
        if (RecvMsg.resultType == ResultType.RESULT_PARAM_CHECK_FAILURE)
        {
            return;
        }
        // A null or empty tipMsg shows nothing.
        string msg = RecvMsg.tipMsg;
        if (!string.IsNullOrEmpty(msg))
        {
            UIMsgTips.Show(msg);
        }
    }
}
