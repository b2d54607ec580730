/*
 * Handles chat traffic: sending channel messages, fetching and switching private-chat partners,
 * and the ChatMessage push that Init registers. Both request replies and pushes feed ChatData, and
 * private-channel ones also refresh PrivateChatData's partner name list. UI listeners learn send
 * results through the CHAT_SEND_RESULT event. Only a request reply whose result is SUCCESS raises
 * it with true.
 */
using ChatService;
using UnityEngine;
using System;
using Common;

public class NetMsg_Chat
{
    //请求失败回调
    static private Action<int, string> onFailHandler;
    //请求成功回调
    static private Action<int, int, ChatService.MsgChatResponse> onChatResponse;

    static private Action<int, int, ChatService.MsgChatResponse> onChangePrivateChatTargetResp;
    //主动推送回包
    public static void Init()
    {
        MessageMonitor.AddMessageEvent((int)MsgDef.Command.ChatMessage, OnChatMessageData);
    }

    /// <summary>
    /// 聊天消息请求
    /// </summary>
    /// <param name="type">聊天类型</param>
    /// <param name="data">聊天消息体</param>
    public static void SendChatMessage(int type, ChatMessageData data)
    {
        var request = new ChatService.MsgChatRequest();
        // The int is cast straight to eChatType, so callers must pass a value defined in that
        // enum.
        request.ChatType = (ChatService.eChatType)type;
        request.chatMessageData = data;

        Action<int, int, ChatService.MsgChatResponse> rspS = null;
        Action<int, string> rspF = (arg1, arg2) =>
        {
            // Turns a null failure message into an empty one so the log line still forms.
            if (string.IsNullOrEmpty(arg2)) arg2 = string.Empty;
            Debug.Log(arg2 + " Chat Message Receive Fail...");
        };

        rspS = (cmd, seqID, rsp) =>
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "SendChatMessage request success,cmd={0},seqID={1},response={2}", cmd, seqID, rsp);
            // On any non-null reply, the chat data and, for the private channel, the partner list
            // are updated even when the result is not SUCCESS. Only the raised flag reflects the
            // result.
            if (rsp != null)
            {
                ChatData.Instance.UpdateMsgData(rsp.onLogin, rsp.chatType, rsp.listMessage);
                if (rsp.chatType == ChatService.eChatType.ePrivateChannel)
                {
                    PrivateChatData.Instance.UpdatePersonalNameList(rsp.usersOfPrivateChannel, rsp.onLogin);
                }
                UIEventSystem.UIEventMgr.Raise(ChatEvent.CHAT_SEND_RESULT.ToString(), rsp.chatResultType == ChatService.eChatResultType.SUCCESS);
            }
            else
            {
                // A null reply is reported to listeners as a failed send.
                UIEventSystem.UIEventMgr.Raise(ChatEvent.CHAT_SEND_RESULT.ToString(), false);
            }
        };

        RequestSender.SendMessage<ChatService.MsgChatRequest, ChatService.MsgChatResponse>(MsgDef.Command.ChatMessage, request, rspS, rspF, false);
    }

    /// <summary>
    /// 请求私聊聊天记录
    /// </summary>
    public static void GetPersonalChatList(string userId, System.Action AfterGetChatLog)
    {
        var request = new ChatService.MsgChatRequestPrivateChats();
        request.userId = userId;

        Action<int, int, ChatService.MsgChatResponse> rspS = (cmd, seqId, rsp) =>
        {
            // The reply's message list goes to InitChatLog for this userId before the caller's
            // continuation runs, so the continuation sees the loaded log.
            PrivateChatData.Instance.InitChatLog(userId, rsp.listMessage);
            AfterGetChatLog();
        };

        RequestSender.SendMessage<ChatService.MsgChatRequestPrivateChats, ChatService.MsgChatResponse>(MsgDef.Command.GetChatList, request, rspS, null, false);
    }

    /// <summary>
    /// 异步消息回调
    /// </summary>

    public static void OnChatMessageData(int nMsgId, byte[] MsgData)
    {
        // Push path: unlike a SendChatMessage reply, data is updated only on SUCCESS, and a
        // successful push raises no event. A failed push raises CHAT_SEND_RESULT with false.
        var rsp = ProtobufHelper.DeSerialize<MsgChatResponse>(MsgData);
        eChatType chType = rsp.chatType;
        string chanel = rsp.chatType.ToString();
        if (rsp.chatResultType == eChatResultType.SUCCESS)
        {
            ChatData.Instance.UpdateMsgData(rsp.onLogin, chType, rsp.listMessage);
            if (chType == eChatType.ePrivateChannel)
            {
                PrivateChatData.Instance.UpdatePersonalNameList(rsp.usersOfPrivateChannel, rsp.onLogin);
            }
        }
        else
        {
            UIEventSystem.UIEventMgr.Raise(ChatEvent.CHAT_SEND_RESULT.ToString(), false);
        }
    }

    /// <summary>
    /// 转跳目标Id
    /// </summary>
    public static void ChangePersonalChatTarget(string userId)
    {
        var request = new ChatService.MsgChatRequestPrivateChats();
        request.userId = userId;

        // The success handler does nothing with the reply.
        Action<int, int, ChatService.MsgChatResponse> rspS = (cmd, seqId, rsp) =>
        {
        };

        // Unlike the other chat requests here, this one passes true as the last argument.
        RequestSender.SendMessage<ChatService.MsgChatRequestPrivateChats, ChatService.MsgChatResponse>(MsgDef.Command.ChatPrivateChatting, request, rspS, null, true);
    }
}
