/*
 * Feeds the PVE activity list to PVEEntryLogic.updateView from three places: server pushes on
 * SYS_PVE handled by OnMsgTaskData, and the replies to RefreshData and SendMsgPveInfo. Both
 * requests send a new, empty PveServiceResponse on the same command and expect the same type back.
 */
using System;


public class NetMsg_Pve
{
    private static System.Action<int, int, PveService.PveServiceResponse> dxw;

    public static void Init()
    {
        MessageMonitor.AddMessageEvent((int)MsgDef.Command.SYS_PVE, OnMsgTaskData);
    }

    public static void RefreshData() {
        PveService.PveServiceResponse m_Request = new PveService.PveServiceResponse();
        Action<int, int, PveService.PveServiceResponse> onRsp = (arg1, arg2, RecvMsg) => {
            PVEEntryLogic.updateView(RecvMsg.pveActivityList);
        };
        RequestSender.SendMessage<PveService.PveServiceResponse, PveService.PveServiceResponse>(
                  MsgDef.Command.SYS_PVE,
            m_Request,
            onRsp,
            null,
            false);
    }

    public static void SendMsgPveInfo(System.Action success = null)
    {
        PveService.PveServiceResponse m_Request = new PveService.PveServiceResponse();
        System.Action<int, int, PveService.PveServiceResponse> onResponse = null;
        onResponse = delegate (int cmd, int seqID, PveService.PveServiceResponse arg3)
        {
            if (arg3 != null)
            {
                // The view is updated before success runs, and success is skipped when the reply
                // is null.
                PVEEntryLogic.updateView(arg3.pveActivityList);
                if (success != null)
                {
                    success();
                }
            }
        };

        RequestSender.SendMessage<PveService.PveServiceResponse, PveService.PveServiceResponse>(
                    MsgDef.Command.SYS_PVE,
          m_Request,
          onResponse,
                    null,
          false);
    }

    private static void OnMsgTaskData(int msgId, byte[] MsgData)
    {
        // Pushed payloads arrive as raw bytes and are deserialized here. Request replies, by
        // contrast, reach their callbacks already typed.
        PveService.PveServiceResponse value = ProtobufHelper.DeSerialize<PveService.PveServiceResponse>(MsgData);
        PVEEntryLogic.updateView(value.pveActivityList);
    }
}
