/*
 * Registers a handler for pushed announcement messages and routes each decoded MainMsgResponse by
 * its type to the PmdMessage command and the PmdMsgUpdate UI event.
 */
using GameFramework;
using ProtoBuf;
using UnityEngine;
using LitJson;
using LumenWorks.Framework.IO.Csv;
using UIEventSystem;
using UnityEngine.UI;


/// <summary>
/// 公告
/// </summary>
public class NetMsg_MainMsg
{
    public static void Init()
    {
        MessageMonitor.AddMessageEvent((int)MsgDef.Command.MethodId_MainMsg, OnMsgData);
    }

    static void OnMsgData(int nMsgId, byte[] MsgData)
    {
        MainMsg.MainMsgResponse RecvMsg = ProtobufHelper.DeSerialize<MainMsg.MainMsgResponse>(MsgData);
        switch (RecvMsg.type)
        {
            case MainMsg.EMsgType.EMT_PLAYERMAIN_INFO:
                AppFacade.Instance.SendMessageCommand("PmdMessage", RecvMsg);
                UIEventMgr.Raise(PmdMsgEvent.PmdMsgUpdate.ToString(), RecvMsg); //pmd show
                break;
            // This type sends the same two notifications as the info type and is also added to
            // GCompPMDLogic.
            case MainMsg.EMsgType.EMT_PLAYERMAIN_WJPINFO:
                AppFacade.Instance.SendMessageCommand("PmdMessage", RecvMsg);
                UIEventMgr.Raise(PmdMsgEvent.PmdMsgUpdate.ToString(), RecvMsg); //pmd show
                GCompPMDLogic.Instance.AddInfo(RecvMsg);
                break;
            // System stamp messages and unknown types are decoded but otherwise ignored.
            case MainMsg.EMsgType.EMT_SYSTEM_STAMP:
                break;
            default:
                break;
        }
    }
}
