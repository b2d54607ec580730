/*
 * Handles daily gift requests and pushes on the gift command. Both inquire and claim requests go
 * through sendMsg. Every reply and push passes the response to UIDailyGifLogic.setInfo, and after
 * a claim the view is refreshed with true. An inquiry reply refreshes with false, while a pushed
 * inquiry only stores the info without refreshing.
 */
using System;
using DailyGif;
using MsgDef;

public class NetMsg_DailyGif
{
    public static int cbattleId;
    public static void Init()
    {
        MessageMonitor.AddMessageEvent((int)MsgDef.Command.gift, OnMsgData);
    }

    //异步消息回调
    private static void OnMsgData(int nMsgId, byte[] MsgData)
    {
        var msgGif = ProtobufHelper.DeSerialize<DailyGifResponse>(MsgData);
        switch (msgGif.type)
        {
            case EType.eGT_INQUIRY:
                UIDailyGifLogic.setInfo(msgGif);
                break;
            case EType.eGT_QUIRY:
                UIDailyGifLogic.setInfo(msgGif);
                UIDailyGifLogic.updataView(true);
                break;
        }
    }

    // 请求
    public static void getInfoRequest()
    {
        // An inquiry sends a count of 0, the default.
        sendMsg(EType.eGT_INQUIRY);
    }

    public static void getGif(int num)
    {
        // num becomes the request's count.
        sendMsg(EType.eGT_QUIRY, num);
    }

    static void sendMsg(EType type, int num = 0)
    {
        var request = new DailyGifRequest();
        request.count = num;
        request.type = type;

        Action<int, int, DailyGifResponse> responseHandler = null;
        Action<int, string> failCallBack = null;

        responseHandler = (cmd, seqID, rsp) =>
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "DailyGif request success,cmd={0},seqID={1},response={2}", cmd, seqID, rsp);
            if (rsp != null)
            {
                // type is captured from the call rather than read from the reply, so the branch
                // follows what was sent.
                if (type == EType.eGT_INQUIRY)
                {
                    UIDailyGifLogic.setInfo(rsp);
                    UIDailyGifLogic.updataView(false);
                }
                else if (type == EType.eGT_QUIRY)
                {
                    UIDailyGifLogic.setInfo(rsp);
                    UIDailyGifLogic.updataView(true);
                }
            }
        };
        RequestSender.SendMessage<DailyGifRequest, DailyGifResponse>(Command.gift, request, responseHandler, failCallBack, false);
    }
}
