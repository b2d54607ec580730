/*
 * Requests the announcement text and, when a non-null reply arrives, shows its notice through
 * UINoticeLogic.ShowLoginInfo.
 */
using System;
using GameFramework;
using ICSharpCode.SharpZipLib.Core;
using LitJson;
using LumenWorks.Framework.IO.Csv;
using NoticeMsg;
using ProtoBuf;
using UIEventSystem;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 公告
/// </summary>
class NetMsg_Notice
{
    public static void SendNoticeMsg()
    {
        NoticeRequest req = new NoticeRequest();

        System.Action<int, int, NoticeResponse> onResponse = delegate(int cmd, int sseqID, NoticeResponse arg)
        {
            if (arg != null)
            {
               UINoticeLogic.ShowLoginInfo(arg.notice);
            }
        };

        // No failure callback is given, so nothing in this class handles a failed request.
        System.Action<int, string> failed = null;
        RequestSender.SendMessage<NoticeRequest, NoticeResponse>(MsgDef.Command.MethodId_GetNotice, req, onResponse, failed, true);
    }
}
