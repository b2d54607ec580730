using System;
using WorldBoss;

/// <summary>
/// 世界boss协议类: every request is a CommonReqMsg of one RequestType under the WORLD_BOSS command,
/// carrying the versions of the boss data and of the player's boss data that the client holds; the
/// data themselves come back by data sync (WBDataHolder, WBUserDataHolder).
/// </summary>
public class NetMsg_WorldBoss
{
    public static void Init()
    {
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.WorldBossData, DataSynHelper.WrapSynFunc<WBDataHolder>());
        NetMsg_Data_Syn.AddDataSyn(DataSyn.eSynType.WorldBossUserData, DataSynHelper.WrapSynFunc<WBUserDataHolder>());
    }

    public static CommonReqMsg GetCommonReqMsg(RequestType reqType)
    {
        CommonReqMsg msg = new CommonReqMsg();
        msg.reqType = reqType;
        msg.wbDataVersion = WBDataHolder.Instance.GetVersion();
        msg.wbUserDataVersion = WBUserDataHolder.Instance.GetVersion();
        return msg;
    }

    /// <summary>
    /// Asks for the current boss data (sync) and calls back once it is in.
    /// </summary>
    public static void RequestUpdate(Action callBack)
    {
        Send(GetCommonReqMsg(RequestType.SynData), (CommonRspMsg rsp) =>
        {
            if (callBack != null)
            {
                callBack();
            }
        });
    }

    /// <summary>
    /// The reply reaches the callback whether the server granted the request or not (callers read
    /// isSuccess); a refusal's tip is shown.
    /// </summary>
    public static void Send(CommonReqMsg msg, Action<CommonRspMsg> callBack, Action<int, string> failCallBack = null)
    {
        Send(msg, (int cmd, int seqID, CommonRspMsg rsp) =>
        {
            if (callBack != null)
            {
                callBack(rsp);
            }
        }, failCallBack);
    }

    public static void Send(CommonReqMsg msg, Action<int, int, CommonRspMsg> callBack, Action<int, string> failCallBack)
    {
        RequestSender.SendMessage<CommonReqMsg, CommonRspMsg>(MsgDef.Command.WORLD_BOSS, msg, OnReply(callBack), failCallBack);
    }

    /// <summary>
    /// Without the waiting overlay, for the updates sent while fighting.
    /// </summary>
    public static void SendInBackgroud(CommonReqMsg msg, Action<CommonRspMsg> callBack, Action<int, string> failCallBack)
    {
        Action<int, int, CommonRspMsg> reply = (cmd, seqID, rsp) =>
        {
            if (callBack != null)
            {
                callBack(rsp);
            }
        };
        RequestSender.SendMessage<CommonReqMsg, CommonRspMsg>(MsgDef.Command.WORLD_BOSS, msg, OnReply(reply), failCallBack, true);
    }

    private static Action<int, int, CommonRspMsg> OnReply(Action<int, int, CommonRspMsg> callBack)
    {
        return (cmd, seqID, rsp) =>
        {
            GameDebug.LogWithFormat(GameDebug.Color.red, "WorldBoss request success,cmd={0},seqID={1},response={2}", cmd, seqID, rsp);
            if (rsp == null)
            {
                return;
            }
            if (!rsp.isSuccess && !string.IsNullOrEmpty(rsp.tipMsg))
            {
                UIMsgTips.Show(rsp.tipMsg);
            }
            if (callBack != null)
            {
                callBack(cmd, seqID, rsp);
            }
        };
    }
}
